/*
 * Lets a managed object report whether it is active and whether it has been destroyed.
 */
namespace Ixvirex {
    public interface IMonoManagered {

        bool GetIsActive();

        bool GetIsDestroyed();
    }
}
