/*
 * Drops the enemy in from above: ExecuteEntry lifts it 3 units after the tween has read its placed
 * height, so it falls back there with a bounce over 1 s.
 */
using UnityEngine;

public class SpiderMove : MoveBase
{
	// 上から下に降りてくる
	public enum EntryType {Down };
	public EntryType entry;
	
	public enum StayType {None};
	public StayType stay;
	
	//　上に戻っていく
	public enum ExitType {None, Up};
	public ExitType exit = ExitType.Up;
	
	// Use this for initialization
	void Start ()
	{
	
	}

	public override void ExecuteEntry ()
	{
		switch(entry)
		{
		case EntryType.Down:
			iTween.MoveTo (gameObject, iTween.Hash("y", transform.localPosition.y, "islocal", true, "easetype", iTween.EaseType.easeOutBounce, "time", 1.0f));
			transform.localPosition += new Vector3(0, 3.0f, 0);
			break;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
