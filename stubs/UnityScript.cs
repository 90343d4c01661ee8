// Stand-in for UnityScript.Lang, the runtime of Unity's JavaScript, which no registry serves: the one
// builtin that the scripts call.
namespace UnityScript.Lang;

public static class UnityBuiltins
{
	// The whole number written in the text: "3" gives 3.
	public static int parseInt(string value) => int.Parse(value);
}
