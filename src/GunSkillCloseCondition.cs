/*
 * Names the events that can close a gun skill, each as its own bit so several can be combined in
 * one value.
 */
using System;

[Flags]
public enum GunSkillCloseCondition
{
    None = 0,

    ChangeWeapon = 1 << 0,

    ChangeRound = 1 << 1,

    ChangeTeam = 1 << 2,

    OwnerDying = 1 << 3,

    OwnerDie = 1 << 4,

    OutOfRange = 1 << 5,

    IsTreasureCarrier = 1 << 6,

    /// <summary>
    /// ~0 sets every bit, including bits that have no name yet.
    /// </summary>
    ALL = ~0
}
