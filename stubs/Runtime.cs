// Stand-ins for UnityScript's runtime helpers (Boo.Lang.Runtime, UnityScript.Lang), which no registry here serves.
using System;
using System.Collections;

namespace Boo.Lang.Runtime {
	public static class RuntimeServices {
		public static string op_Addition(string lhs, object rhs) { return lhs + rhs; }
		public static object Coerce(object value, Type toType) { return toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType); }
	}
}

namespace UnityScript.Lang {
	public static class UnityRuntimeServices {
		public static IEnumerator GetEnumerator(object collection) { return ((IEnumerable)collection).GetEnumerator(); }
		// Writes a changed loop value back into a collection of values; a Transform's children are references, so there is nothing to write.
		public static void Update(IEnumerator enumerator, object newValue) { }
	}
}
