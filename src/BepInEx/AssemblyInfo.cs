namespace BepInEx
{
	[System.AttributeUsage(System.AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
	[System.Diagnostics.Conditional("CodeGeneration")]
	internal sealed class BepInAutoPluginAttribute : System.Attribute
	{
		public BepInAutoPluginAttribute(string id = null, string name = null, string version = null)
		{
		}
	}
}

namespace BepInEx.Preloader.Core.Patching
{
	[System.AttributeUsage(System.AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
	[System.Diagnostics.Conditional("CodeGeneration")]
	internal sealed class PatcherAutoPluginAttribute : System.Attribute
	{
		public PatcherAutoPluginAttribute(string id = null, string name = null, string version = null)
		{
		}
	}
}
