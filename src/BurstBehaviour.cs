/*
 * Makes an enemy shrink, pop and throw off its spike children. StartBusrt pauses the MoveBase,
 * squashes and bounces mainBody, and calls Burst when the squash ends. Burst acts only when the
 * Enemy's hp is 0 or less and burstState is still 0. EndBurst re-enables movement, and OnExit
 * strips the spikes' rigidbodies.
 */
using UnityEngine;

public class BurstBehaviour : MonoBehaviour
{
	public Enemy enemyScript;

	public GameObject mainBody;
	public EnemySpike[] spikes;
	/// <summary>
	/// 0 before bursting, 1 after Burst, 2 after EndBurst; StartBusrt and Burst act only in state
	/// 0.
	/// </summary>
	int burstState = 0;
	public float burstAccel = 2000;
	public float burstAccelToPlayer = 1000;
	public bool inheritVelocity = true;

	MoveBase geometricMove;

	Vector3 prePosition;
	Vector3 prePrePosition;

	// Use this for initialization
	void Start ()
	{
		geometricMove = gameObject.GetComponent<MoveBase>();
		prePosition = transform.position;
		prePrePosition = prePosition;

		Animator _animator = enemyScript ? enemyScript.animator : GetComponent<Animator>();
		if(_animator)
		{
			if(enemyScript)
			{
				_animator.SetTrigger("QuietMove");
			}
			else
			{
				_animator.enabled = false;
			}
		}
	}

	// Update is called once per frame
	void Update ()
	{
		// Keeps the last two frame positions so that Burst can estimate the current velocity.
		prePrePosition = prePosition;
		prePosition = transform.position;
	}
	
	public void StartBusrt()
	{
		if(burstState != 0)	return;

		if(geometricMove) geometricMove.enabled = false;
		
		float tarScale = 0.7f;
		float initScale = 1.0f;
		float slowtime = 0.6f;


		iTween.ScaleTo(mainBody, iTween.Hash(
			"x", tarScale,
			"y", tarScale,
			"z", tarScale,
			"time" , slowtime,
			"easetype", iTween.EaseType.easeOutQuint));

		
		iTween.ScaleTo(mainBody, iTween.Hash(
			"x", initScale,
			"y", initScale,
			"z", initScale,
			"time" , 0.1f, "delay", slowtime,
			"easetype", iTween.EaseType.easeOutBounce));

		
	
		Invoke("Burst", slowtime);


	}

	public void Burst()
	{
		Enemy enemyScript = GetComponent<Enemy>();
		if(enemyScript.hp > 0) return;

		if(burstState != 0)	return;

		burstState = 1;
		// childSpikesをただの子アセットに
		foreach(EnemySpike _spike in this.spikes) {
			// Reparenting to this object's parent leaves the spike where it is but stops it
			// following this object.
			_spike.transform.parent = transform.parent;
			
			// Example: a move of 0.1 between the last two frames at a deltaTime of 0.02 gives 5
			// units per second.
			Vector3 _inheritedVelocity = (prePosition - prePrePosition) * (1.0f / Time.deltaTime);
			
			if(!inheritVelocity) {
				_inheritedVelocity = Vector3.zero;
			}
			
			_spike.Emit(_inheritedVelocity, burstAccel, burstAccelToPlayer);
			
		}


	}

	public void EndBurst()
	{
		burstState = 2;
		if(geometricMove) geometricMove.enabled = true;
	}

	public void OnExit(float delay)
	{
		Invoke("OnExit", delay);
	}

	public void OnExit()
	{
		foreach(EnemySpike _spike in this.spikes) {
			Destroy(_spike.gameObject.rigidbody);
		}

	}

}
