// The app's hidden strings: only the accessors the project calls, each returning its own name;
// no text is decoded here.
namespace aea
{
    internal static class aqd
    {
        public static string Ha() => nameof(Ha);
        public static string JV() => nameof(JV);
        public static string NK() => nameof(NK);
        public static string NL() => nameof(NL);
        public static string NM() => nameof(NM);
        public static string NN() => nameof(NN);
        public static string NO() => nameof(NO);
        public static string NP() => nameof(NP);
        public static string NQ() => nameof(NQ);
        public static string NR() => nameof(NR);
        public static string NS() => nameof(NS);
        public static string Nj() => nameof(Nj);
        public static string Nk() => nameof(Nk);
        public static string Nl() => nameof(Nl);
        public static string Nm() => nameof(Nm);
        public static string Nn() => nameof(Nn);
        public static string No() => nameof(No);
        public static string Np() => nameof(Np);
        public static string Nq() => nameof(Nq);
        public static string Nr() => nameof(Nr);
        public static string Ns() => nameof(Ns);
        public static string dp() => nameof(dp);
        public static string ew() => nameof(ew);
    }
}
