/*
 * Holds a touch's phase, position, movement delta and finger id as plain settable fields.
 */
using UnityEngine;

public struct FakeTouch
{
	public TouchPhase phase;
	public Vector2 position;
	public Vector2 deltaPosition;
	public int fingerId;

	public FakeTouch(TouchPhase ps, Vector2 pos, Vector2 d, int id)
	{
		phase = ps;
		position = pos;
		deltaPosition = d;
		fingerId = id;
	}
}
