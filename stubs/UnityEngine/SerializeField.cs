// Stand-in for the Unity engine's SerializeField: Instantiate copies a private field that has it.
using System;

namespace UnityEngine
{
	public sealed class SerializeField : Attribute { }
}
