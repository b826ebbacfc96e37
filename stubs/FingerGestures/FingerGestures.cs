// Stand-in for the FingerGestures package: the three drag events the game subscribes to,
// raised from a drag the host feeds in (positions in screen pixels, y up, as Unity's input gives them).
using UnityEngine;

public static class FingerGestures
{
	public delegate void FingerDragBeginEventHandler(int fingerIndex, Vector2 fingerPos, Vector2 startPos);
	public delegate void FingerDragMoveEventHandler(int fingerIndex, Vector2 fingerPos, Vector2 delta);
	public delegate void FingerDragEndEventHandler(int fingerIndex, Vector2 fingerPos);

	public static event FingerDragBeginEventHandler OnFingerDragBegin;
	public static event FingerDragMoveEventHandler OnFingerDragMove;
	public static event FingerDragEndEventHandler OnFingerDragEnd;

	static Vector2 fingerPos;

	public static void BeginDrag(Vector2 position)
	{
		fingerPos = position;
		if (OnFingerDragBegin != null)
			OnFingerDragBegin(0, position, position);
	}

	public static void MoveDrag(Vector2 position)
	{
		Vector2 delta = position - fingerPos;
		fingerPos = position;
		if (OnFingerDragMove != null)
			OnFingerDragMove(0, position, delta);
	}

	public static void EndDrag()
	{
		if (OnFingerDragEnd != null)
			OnFingerDragEnd(0, fingerPos);
	}
}
