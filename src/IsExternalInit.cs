namespace System.Runtime.CompilerServices;

// net48 lacks it; records need it.
internal static class IsExternalInit { }
