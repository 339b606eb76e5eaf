// Stand-in for the Unity engine's AddComponentMenu (an editor menu entry; nothing to do here).
using System;

namespace UnityEngine
{
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
