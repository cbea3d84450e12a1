using UnityEngine;

/// <summary>
/// Picks up the puzzle piece under the mouse when the left button goes down and moves it with the
/// mouse while the button is held. MountPoint reads the last piece picked up when the button is
/// released.
/// </summary>
public class DragRigidbody : MonoBehaviour
{
	public GameObject lastPickedUpPuzzlePiece;

	private Transform draggedPiece;	// Piece held now; none while the button is up

	void Update()
	{
		if(Input.GetMouseButtonDown(0))
		{
			PickUpPuzzlePiece();
		}

		if(draggedPiece && Input.GetMouseButton(0))
		{
			// The piece's centre follows the mouse; its depth stays as it is.
			Vector3 mousePoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			draggedPiece.position = new Vector3(mousePoint.x, mousePoint.y, draggedPiece.position.z);
		}
		else
		{
			draggedPiece = null;
		}
	}

	// Only a piece that still has its Rigidbody can be picked up; a mounted one has lost it.
	void PickUpPuzzlePiece()
	{
		RaycastHit hit;
		if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit) && hit.rigidbody)
		{
			draggedPiece = hit.transform;
			lastPickedUpPuzzlePiece = hit.rigidbody.gameObject;
		}
	}
}
