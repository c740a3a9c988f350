/*
 * Two process-wide static strings; the web service tests read _SecurityProtocol.
 */
namespace TorneRel.Libraries.WebService {
    public static class Module1 {
        public static string _set_userAgent;
        public static string _SecurityProtocol;
    }
}
