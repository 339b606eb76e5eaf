// Stand-in for the Unity engine's ExecuteInEditMode (there is no editor here).
using System;

namespace UnityEngine
{
	public sealed class ExecuteInEditMode : Attribute { }
}
