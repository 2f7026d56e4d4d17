using UnityEngine;
using System.Collections.Generic;

public class CommonButton : MonoBehaviour
{
	public int id;
	public Transform[] connectedStars;
	public MedalIcon[] medalIcons;
	public SpriteRenderer renderer;
	
	/// <summary>
	/// Maps an int key to a medal sprite; starts empty.
	/// </summary>
	public Dictionary<int, SpriteRenderer> medalSpriteDict = new Dictionary<int, SpriteRenderer>();

	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{

	}


}
