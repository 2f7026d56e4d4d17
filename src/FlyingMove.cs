/*
 * Plays a scripted fly-in, hover and fly-out on iTween tweens, with timers moving the state from
 * Enter to Stay at 4 s and to Exit at 14 s. During Stay, Update keeps the object facing the
 * player. On exit, all ShootBehaviours are disabled, and for Parallel or ToFront exits the object
 * is destroyed after its 5 s move.
 */
using UnityEngine;

public class FlyingMove : MoveBase
{
	State state;
	
	public enum EntryType {Parallel, FromBack};
	public EntryType entry;
	
	public enum StayType {None, MoveUp};
	public StayType stay;
	
	public enum ExitType {None, Parallel, ToFront};
	public ExitType exit = ExitType.Parallel;
	
	// Use this for initialization
	void Start ()
	{
	
	}

	public override void ExecuteEntry ()
	{
		state = State.Enter;
		
		switch(entry)
		{
			case EntryType.Parallel:
				
				iTween.MoveTo (gameObject, iTween.Hash("x", transform.localPosition.x , "islocal", true, "easetype", iTween.EaseType.linear, "time", 4.0f));
				iTween.MoveTo (gameObject, iTween.Hash("x", transform.localPosition.x +4.0f, "islocal", true, "easetype", iTween.EaseType.linear, "time", 8.0f, "delay", 4.0f));
				// The tweens read the placed position before this offset, so the object starts 20
				// units to the right, slides back to where it was placed, then drifts 4 more units
				// over 8 s.
				transform.localPosition += new Vector3(20.0f,0,0);
				
				Invoke("ExecuteStay", 4.0f);
				Invoke("ExecuteExit", 14.0f);
				break;
				
			case EntryType.FromBack:
				// Turned around at once, it starts 12 units lower in z and reaches its placed z in
				// 3 s.
				gameObject.RotateTo(new Vector3(0, 180.0f, 0), 0.0f, 0.0f);
				iTween.MoveTo (gameObject, iTween.Hash("z", transform.localPosition.z, "islocal", true, "easetype", iTween.EaseType.linear, "time", 3.0f));
				iTween.MoveTo (gameObject, iTween.Hash("z", transform.localPosition.z -3.0f, "islocal", true, "easetype", iTween.EaseType.linear, "time", 8.0f, "delay", 4.0f));
				transform.localPosition += new Vector3(0, 0, -12);
				
				Invoke("ExecuteStay", 4.0f);
				Invoke("ExecuteExit", 14.0f);
			
				break;
		}
		
		

		
	}
	
	public override void ExecuteStay()
	{
		state = State.Stay;
		switch(stay)
		{
		case StayType.None:
			break;
		case StayType.MoveUp:
			iTween.MoveTo(gameObject, iTween.Hash("y", transform.localPosition.y +1.0f, "islocal", true, "easetype", iTween.EaseType.linear, "time", 2.0f));
			break;
		}
	}
	
	public override void ExecuteExit()
	{
		state = State.Exit;

		// 射撃を止める
		ShootBehaviour[] shooters = gameObject.GetComponents<ShootBehaviour>();
		foreach(ShootBehaviour shooter in shooters)
		{
			shooter.enabled = false;
		}

		
		switch(exit)
		{
			case ExitType.Parallel:

				gameObject.RotateTo(new Vector3(0,-90,0), 3.0f, 0.0f);
				iTween.MoveTo (gameObject, iTween.Hash("x", -20.0f, "islocal", true, "easetype", iTween.EaseType.linear, "time", 5.0f));
				// The destroy is timed to the 5 s move, so the object is removed as it arrives at
				// x = -20.
				Destroy(gameObject, 5.0f);
				break;
				
			case ExitType.ToFront:
				gameObject.RotateTo(new Vector3(0,0,0), 3.0f, 0.0f);
				iTween.MoveTo (gameObject, iTween.Hash("x", transform.localPosition.x + 2.0f, "y", transform.localPosition.y - 1.0f, "z", 50.0f, "islocal", true, "easetype", iTween.EaseType.linear, "time", 5.0f));
				Destroy(gameObject, 5.0f);
				break;
				
				
			// With ExitType.None the object stays alive where it is, with its shooting off.
			default:
				break;
		}
	}

	// Update is called once per frame
	void Update ()
	{
		switch(state)
		{
			case State.Stay:
				LookPlayer();
				break;
		}
	}
}
