/*
 * Unit tests check TextToolbox time formatting and number parsing, and the black bars
 * MainCameraScript computes around a 16:9 view. The assembly attribute turns off parallel runs
 * because these tests and the scene tests share static Engine, Screen and Time state.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ToolboxTests
{
	[Fact]
	public void FormatTimeToString_trims_zeros_only_when_asked()
	{
		Assert.Equal("1:05", TextToolbox.FormatTimeToString(65f, true));
		Assert.Equal("01:05", TextToolbox.FormatTimeToString(65f, false));
		// 3725.4 s is 1 h 2 min 5 s, and the fraction is dropped.
		Assert.Equal("1:02:05", TextToolbox.FormatTimeToString(3725.4f, true));
		Assert.Equal("01:02:05", TextToolbox.FormatTimeToString(3725.4f, false));
	}

	[Fact]
	public void ParseNumber_takes_the_first_number_or_minus_one()
	{
		Assert.Equal(12, TextToolbox.ParseNumber("Scena12 of 40"));
		Assert.Equal(7, TextToolbox.ParseNumber("level7"));
		Assert.Equal(-1, TextToolbox.ParseNumber("no number"));
	}

	[Theory]
	[InlineData(1600, 1200, 150, 0)]
	[InlineData(2520, 1080, 0, 300)]
	public void MainCameraScript_puts_bars_around_the_16_to_9_view(int width, int height, float barHeight, float barWidth)
	{
		Screen.SetResolution(width, height, true);
		// Registers a minimal scene holding only the camera, so the script computes its bars from
		// the resolution set above.
		Engine.scenes["Camera"] = () =>
		{
			GameObject camera = new GameObject("Main Camera");
			camera.AddComponent<Camera>();
			camera.AddComponent<MainCameraScript>();
		};
		Engine.Load("Camera");
		MainCameraScript cameraScript = Object.FindObjectOfType<MainCameraScript>();
		Assert.Equal(barHeight, cameraScript.heightBlackBox);
		Assert.Equal(barWidth, cameraScript.widthBlackBox);
	}
}
