/*
 * Names the categories of downloadable assets. No member has a written value, so each one's value
 * is its position, from role = 0 to battleroomicon = 30, and reordering them shifts every later
 * value.
 */
namespace Ixvirex
{
    public enum AssetType : byte
    {
        role,
        main,
        avatar,
        effect,
        enemy,
        sounds,
        scene_effect,
        weapon,
        texture,
        season,
        pic,
        item,
        map,
        creature,
        table,
        achievement_icon,
        battle_mode_photo,
        decal,
        events,
        monstericon,
        npcmission,
        rank,
        resultphoto,
        titleicon,
        badge,
        gashapon,
        infectionicon,
        logo,
        coupons,
        peticon,
        battleroomicon,
    }
}
