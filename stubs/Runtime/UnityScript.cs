// Stand-in for the UnityScript runtime that decompiled scripts call (Boo.Lang.Runtime's
// RuntimeServices.op_Addition joins string and object operands as text) and the namespaces they
// import (Boo.Lang, UnityScript.Lang).
namespace Boo.Lang.Runtime
{
	public class RuntimeServices
	{
		public static string op_Addition(string lhs, string rhs) { return lhs + rhs; }
		public static string op_Addition(string lhs, object rhs) { return lhs + rhs; }
		public static string op_Addition(object lhs, string rhs) { return lhs + rhs; }
	}
}

namespace Boo.Lang
{
	// Only imported by the scripts; no member of it is used.
	public static class Builtins { }
}

namespace UnityScript.Lang
{
	// Only imported by the scripts; no member of it is used.
	public static class UnityBuiltins { }
}
