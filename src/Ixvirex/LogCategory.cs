/*
 * Lists the categories a log message can belong to; Unity is 0 and so is the default.
 */
namespace Ixvirex {

    public enum LogCategory
    {
        Unity,
        Socket,
        Asset,
        Lobby,
        Game,
        RPC,
    }
}
