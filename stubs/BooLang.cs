// Stand-in written for this project for the Boo script runtime (Boo.Lang.Runtime.RuntimeServices):
// dynamic equality and string concatenation. It also makes the namespace Boo.Lang, which scripts import.
namespace Boo.Lang.Runtime {
	public static class RuntimeServices {
		public static bool EqualityOperator(object lhs, object rhs){
			if (ReferenceEquals(lhs, rhs)) return true;
			return lhs != null ? lhs.Equals(rhs) : rhs.Equals(lhs);
		}
		public static string op_Addition(string lhs, string rhs){ return lhs + rhs; }
		public static string op_Addition(string lhs, object rhs){ return lhs + rhs; }
	}
}
