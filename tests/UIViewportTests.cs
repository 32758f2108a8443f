/*
 * Drives one engine frame with a UIViewport between two corner transforms, then checks the camera
 * on the viewport's object against the expected screen fraction and size. A second test checks the
 * type that a tiled sprite reports.
 */
using UnityEngine;
using Xunit;

[Collection("Scene")]
public class UIViewportTests
{
	[Fact]
	public void CameraRectAndSizeFollowTheTwoCorners()
	{
		// This class does not derive from SceneTest, so each test clears the engine loop itself.
		EngineLoop.Clear();
		Screen.width = 800;
		Screen.height = 600;
		// The source camera (the scene's first, so Camera.main) sees [-4/3, 4/3] x [-1, 1]
		GameObject main = new GameObject("Main Camera");
		main.AddComponent<Camera>().orthographicSize = 1f;
		GameObject topLeft = new GameObject("TopLeft");
		topLeft.transform.position = new Vector3(-2f / 3f, 0.5f, 0f);
		GameObject bottomRight = new GameObject("BottomRight");
		bottomRight.transform.position = new Vector3(2f / 3f, -0.5f, 0f);
		GameObject view = new GameObject("Viewport");
		UIViewport viewport = view.AddComponent<UIViewport>();
		viewport.topLeft = topLeft.transform;
		viewport.bottomRight = bottomRight.transform;
		viewport.fullSize = 3f;

		EngineLoop.RunFrame();

		// The comment's example: tl (200,450) and br (600,150) on 800x600
		Camera cam = view.GetComponent<Camera>();
		Assert.Equal(0.25, cam.rect.x, 4);
		Assert.Equal(0.25, cam.rect.y, 4);
		Assert.Equal(0.5, cam.rect.width, 4);
		Assert.Equal(0.5, cam.rect.height, 4);
		// The 1.5 is fullSize 3 times the rect height 0.5.
		Assert.Equal(1.5, cam.orthographicSize, 4);
		// Only the viewport's camera changes, and the source camera keeps its size of 1.
		Assert.Equal(1f, main.GetComponent<Camera>().orthographicSize);
	}

	[Fact]
	public void TiledSpriteReportsTiled()
	{
		EngineLoop.Clear();
		UISprite sprite = new GameObject("Tiled").AddComponent<UITiledSprite>();
		Assert.Equal(UISprite.Type.Tiled, sprite.type);
	}
}
