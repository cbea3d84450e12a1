/*
 * Plays a sprite-sheet animation by setting the main texture's UV offset and scale so that one
 * cell of a colCount by rowCount grid shows at a time. While isActive is set, Update passes the
 * public fields to SetSpriteAnimation, which picks the frame from elapsed game time.
 */
using UnityEngine;

public class AnimatedTextureExtendedUV : MonoBehaviour 
{
	public int colCount = 4;
	public int rowCount = 4;
	
	public int rowNumber = 0; //Zero Indexed
	public int colNumber = 0; //Zero Indexed
	
	public int totalCells = 4;
	public int fps = 10;
	private Vector2 offset;
	
	public bool isActive = true;
	
	// Update is called once per frame
	void Update () 
	{
		if (isActive)
		{
		SetSpriteAnimation(colCount,rowCount,rowNumber,colNumber,totalCells,fps);
		}
	}
	

	public void SetSpriteAnimation(int colCount ,int rowCount ,int rowNumber ,int colNumber,int totalCells,int fps)
	{		
		// Frame from game time: at fps 10 and Time.time 2.35 the index is 23, and with totalCells
		// 4 it wraps to 3.
		int index = (int)(Time.time * fps);
		
		index = index % totalCells;
		
		// Size of every cell
        float SizeX = 1.0f / colCount;
        float SizeY = 1.0f / rowCount;
        Vector2 getSize = new Vector2(SizeX, SizeY);
		
		int uIndex = index % colCount;
		int vIndex = index / colCount;
		
		// Offset for cell
		float offsetX = (uIndex+colNumber)*getSize.x;
		// Rows count down from the top of the texture: with rowCount 4, row 0 gets offsetY 0.75
		// and row 1 gets 0.5.
		float offsetY = (1.0f - getSize.y) - (vIndex + rowNumber) * getSize.y;
		
		Vector2 offset = new Vector2(offsetX, offsetY);
		
        renderer.material.SetTextureOffset("_MainTex", offset);
        renderer.material.SetTextureScale("_MainTex", getSize);
	}
	
	
}
