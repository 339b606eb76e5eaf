// Registers every scene's builder with the stand-in's Application.LoadLevel.
using UnityEngine;

public static class Scenes
{
	public static void RegisterAll()
	{
		Player.RegisterScene("Clock", ClockScene.Build);
		DebugScenes.Register();
		Player.RegisterScene("UserGuide", () => Camera());
		MinigameScenes.Register();
	}

	// The scene's camera: orthographic, 15 units tall, looking along +z from z -50.
	public static Camera Camera()
	{
		GameObject go = Make.Obj("Camera", null, 0, 0, -50);
		go.tag = "MainCamera";
		Camera camera = go.AddComponent<Camera>();
		camera.orthographicSize = 7.5f;
		camera.farClipPlane = 60;
		tk2dCamera tk2d = go.AddComponent<tk2dCamera>();
		tk2d.resolutionOverride = new[] { new tk2dCameraResolutionOverride { width = 640, height = 960, scale = 2 } };
		go.AddComponent<BasicCamera>();
		return camera;
	}
}
