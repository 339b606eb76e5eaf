// Stand-in for the Unity engine's HideInInspector (the field is still copied by Instantiate).
using System;

namespace UnityEngine
{
	public sealed class HideInInspector : Attribute { }
}
