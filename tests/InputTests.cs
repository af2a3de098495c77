/*
 * Checks the stick and the slider by setting the mouse or a single touch, running one frame per
 * step and reading positions. A pixel maps to world space through the camera from MakeCamera, so
 * the screen centre (400, 300) lands at x 0, y 0 and each 60 pixels away from it is one unit.
 */
using UnityEngine;
using Xunit;

/// <summary>The steering stick and the slider, under a camera 10 before them that shows 60 pixels a unit.</summary>
public class InputTests : SceneTest
{
	static GameObject MakeCamera()
	{
		// Screen is static, so the size is set again here rather than taken from earlier tests.
		Screen.width = 800;
		Screen.height = 600;
		var camera = Make("Camera");
		camera.transform.position = new Vector3(0f, 0f, -10f);
		camera.AddComponent<Camera>().orthographicSize = 5f;
		return camera;
	}

	/// <summary>
	/// Engine.Frame copies mouseHeld into wasHeld at its end, so the first held frame reads as a
	/// press and the first released frame reads as a release.
	/// </summary>
	static void Mouse(bool held, float x, float y)
	{
		Input.mouseHeld = held;
		Input.mousePosition = new Vector3(x, y, 0f);
		Frames(1);
	}

	static void Finger(TouchPhase phase, float x, float y)
	{
		// Replaces every touch with one finger of id 0.
		Input.touches = new[] { new Touch { position = new Vector2(x, y), phase = phase, fingerId = 0 } };
		Frames(1);
	}

	static JoyStick MakeStick()
	{
		var stick = Make("Stick");
		// A 1×1 box at the origin covers pixels 370–430 in x and 270–330 in y.
		stick.AddComponent<BoxCollider>();
		var joyStick = stick.AddComponent<JoyStick>();
		joyStick.cameraObject = MakeCamera();
		Frames(1);
		return joyStick;
	}

	[Fact]
	public void StickFollowsTheDragWithinItsRadiusAndSpringsBack()
	{
		var stick = MakeStick();
		// 415 px is 0.25 units right of centre, inside the box; 475 px is 60 px, or 1 unit,
		// further right.
		Mouse(true, 415f, 300f);
		Mouse(true, 475f, 300f);
		Assert.Equal(1f, stick.transform.position.x, 4);
		Assert.Equal(0.6667f, stick.GetPosition().x, 4);
		Assert.Equal(0f, stick.GetPosition().y, 4);
		// 1075 px is 660 px, or 11 units, from the press, but the stick stops at 3.
		Mouse(true, 1075f, 300f);
		Assert.Equal(3f, stick.transform.position.x, 4);
		Mouse(false, 1075f, 300f);
		Assert.Equal(0f, stick.GetPosition().magnitude);
	}

	[Fact]
	public void OnTouchOnlyAFingerThatBeganOnTheStickDragsIt()
	{
		Application.platform = RuntimePlatform.Android;
		var stick = MakeStick();
		Finger(TouchPhase.Began, 415f, 300f);
		Finger(TouchPhase.Moved, 415f, 360f);
		Assert.Equal(1f, stick.transform.position.y, 4);
		Finger(TouchPhase.Ended, 415f, 360f);
		Assert.Equal(0f, stick.transform.position.y);
		// 700 px is 5 units right of centre, outside the box, so this finger must not move the
		// stick.
		Finger(TouchPhase.Began, 700f, 300f);
		Finger(TouchPhase.Moved, 760f, 300f);
		Assert.Equal(0f, stick.GetPosition().magnitude);
	}

	static ScrollerDragScript MakeSlider()
	{
		// The handle is a child of Slider, so its local position is read, and no collider is
		// added.
		var handle = Make("Handle", Make("Slider").transform, "Scroller");
		var slider = handle.AddComponent<ScrollerDragScript>();
		slider.cameraObject = MakeCamera();
		Frames(1);
		return slider;
	}

	[Fact]
	public void SliderFollowsTheDragUpAndDownWithinHalfAUnit()
	{
		var slider = MakeSlider();
		// A press at x 700 followed by an 18 px drag leaves the handle at 0.
		Mouse(true, 700f, 300f);
		Mouse(true, 700f, 318f);
		Assert.Equal(0f, slider.transform.localPosition.y);
		Mouse(false, 700f, 318f);

		// The pointer's y maps straight to the handle's y: 318 is 18 px, or 0.3; 345 would be 0.75
		// and is held at 0.5; 294 gives -0.1; 267 would be -0.55 and is held at -0.5.
		foreach (var (y, expected) in new[] { (300f, 0f), (318f, 0.3f), (345f, 0.5f), (318f, 0.3f), (294f, -0.1f), (267f, -0.5f) })
		{
			Mouse(true, 400f, y);
			Assert.Equal(expected, slider.transform.localPosition.y, 4);
			Assert.Equal(0f, slider.transform.localPosition.x);
			Assert.Equal(0f, slider.transform.localPosition.z);
		}
		// Reset puts the handle at y 1, outside the ±0.5 that a drag allows.
		slider.Reset();
		Assert.Equal(1f, slider.transform.localPosition.y);
	}

	[Fact]
	public void OnTouchTheSliderFollowsAFingerOnIt()
	{
		Application.platform = RuntimePlatform.Android;
		var slider = MakeSlider();
		Finger(TouchPhase.Began, 400f, 300f);
		Finger(TouchPhase.Moved, 400f, 318f);
		Assert.Equal(0.3f, slider.transform.localPosition.y, 4);
		// A finger at 700, 270 leaves the handle where it was, at 0.3.
		Finger(TouchPhase.Moved, 700f, 270f);
		Assert.Equal(0.3f, slider.transform.localPosition.y, 4);
	}
}
