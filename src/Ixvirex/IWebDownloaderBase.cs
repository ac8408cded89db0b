/*
 * Extends a loader with web-request details: error message, response code, content length and
 * bytes downloaded.
 */
namespace Ixvirex
{
    public interface IWebDownloaderBase<T> : ILoader<T>
    {
        string ErrorMessage { get; }

        long ResponseCode { get; }

        long ContentLength { get; }

        ulong DownloadedBytes { get; }
    }
}
