/*
 * Plays Scena1 through the start's commands and single frames. The tests check that a dragged
 * piece follows the mouse and that only a piece dropped on its own lamp mounts. A wrong piece
 * makes the lamp flash. Mounting both pieces, or pressing the W key, fills the beer gauge and ends
 * the level.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using static SceneTests;

// Scena1 of the start: piece1 at 300,800 belongs to lamp1 at 500,350, piece2 at 800,800 to lamp2 at
// 1000,350 (screen pixels from the top left); lamps are 200 wide, percentCollider 75.
public class PuzzleTests
{
	[Fact]
	public void Dropping_its_own_piece_on_a_lamp_mounts_it()
	{
		Load("Scena1");
		Play("drag 300 800 520 330");
		GameObject piece = Find("piece1");
		// Dropped near lamp1's centre, piece1 takes the lamp's x and y and loses its Rigidbody,
		// and its collider is disabled, so the next drag from the same spot cannot pick it up and
		// leaves the piece where it is.
		Assert.Equal(new Vector3(500, 700, 1), piece.transform.position);
		Assert.Null(piece.rigidbody);
		Assert.False(piece.collider.enabled);
		Assert.False(Find("lamp1").renderer.enabled);

		Play("drag 500 350 700 500");
		Assert.Equal(new Vector3(500, 700, 1), piece.transform.position);
	}

	[Fact]
	public void Dragging_keeps_the_depth_and_the_last_piece_after_release()
	{
		Load("Scena1");
		Play("drag 800 800 700 600");
		// piece2 starts at world 800,250, which is screen 800,800. The drag ends at screen
		// 700,600, which is world 700 and 1050 - 600 = 450; the depth stays -1.
		Assert.Equal(new Vector3(700, 450, -1), Find("piece2").transform.position);
		Assert.Equal(Find("piece2"), Object.FindObjectOfType<DragRigidbody>().lastPickedUpPuzzlePiece);
	}

	[Fact]
	public void A_wrong_piece_flashes_the_lamp_and_a_piece_off_centre_is_ignored()
	{
		Load("Scena1");
		Play("drag 800 800 500 350");
		Material material = Find("lamp1").renderer.material;
		List<string> seen = new List<string>();
		// Reads the texture name before each of 20 frames and keeps only the changes, so the list
		// records the order of the lamp's flashes rather than how long each lasts.
		for(int frame = 0; frame < 20; frame++)
		{
			if(seen.LastOrDefault() != material.mainTexture.name)
			{
				seen.Add(material.mainTexture.name);
			}
			Engine.Frame();
		}
		Assert.Equal(new[] { "lamp1_wrong", "lamp1_correct", "lamp1_wrong", "lamp1_correct", "lamp1_wrong", "lamp1_correct" }, seen);
		Assert.NotNull(Find("piece2").rigidbody);
		Assert.Equal("piece2", Find("piece2").renderer.material.mainTexture.name);
		Assert.True(Find("lamp1").renderer.enabled);

		// x 590 is 90 pixels right of lamp1's centre but still inside its 400..600 trigger box, so
		// the drop overlaps the trigger and yet leaves the piece loose.
		Play("drag 300 800 590 350", "wait 0.5");
		Assert.NotNull(Find("piece1").rigidbody);
		Assert.Equal("piece1", Find("piece1").renderer.material.mainTexture.name);
	}

	[Fact]
	public void Mounting_the_last_piece_wins_the_level()
	{
		Load("Scena1");
		Play("drag 300 800 500 350", "wait 2", "drag 800 800 1000 350");
		string time = Drawn("0:0").text;
		Assert.True(Find("piece1").GetComponent<Animator>().enabled);
		Assert.True(Find("piece2").GetComponent<Animator>().enabled);
		Play("wait 3.5");
		Assert.InRange(Find("beer").transform.position.y, 290, 310);
		Play("wait 4");
		Assert.InRange(Find("beer").transform.position.y, 449, 453);
		Assert.InRange(Find("arrow").transform.eulerAngles.z, 279, 281);
		Assert.Equal("Congratulations! You saved Brewery in: " + time, Drawn("Congratulations").text);
		Play("wait 30");
		Assert.Equal("Intro", Level);
	}

	[Fact]
	public void W_key_wins_the_level_and_a_click_loads_the_next()
	{
		Load("Scena1");
		Play("key W", "wait 7.5");
		Assert.InRange(Find("beer").transform.position.y, 449, 453);
		Assert.NotNull(Drawn("Congratulations"));
		Play("click 100 100");
		Assert.Equal("Scena2", Level);
	}
}
