/*
 * Declares per-frame Update and LateUpdate callbacks for objects that also report their active and
 * destroyed state.
 */
namespace Ixvirex {

    public interface IUpdate : IMonoManagered
    {
        void Update();
    }

    public interface ILateUpdate : IMonoManagered
    {
        void LateUpdate();
    }
}
