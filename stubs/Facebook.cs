// Stand-in for the Facebook SDK (a sign-in service, not rebuilt): a login always succeeds and calls back.
using System.Collections.Generic;

namespace Facebook.Unity {
    public interface ILoginResult { }

    public delegate void FacebookDelegate<T>(T oResult);

    public static class FB {
        public static bool IsLoggedIn { get; private set; }

        public static void LogInWithReadPermissions(IEnumerable<string> aPermissions, FacebookDelegate<ILoginResult> cbDone) {
            IsLoggedIn = true;
            cbDone(new LoginResult());
        }

        private class LoginResult : ILoginResult { }
    }
}
