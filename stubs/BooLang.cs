// Stand-in for the Boo script runtime (Boo.Lang.Runtime.RuntimeServices) that the game's compiled
// scripts call for dynamic equality and string concatenation. Declaring Boo.Lang.Runtime also makes
// the namespace Boo.Lang exist, which some scripts import and do not otherwise use.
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
