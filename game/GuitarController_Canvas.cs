/*
 * Plays one guitar string sound per public method, where Line_N sends clip N-1 through audio
 * source N-1 at full volume. The methods share only the two inspector-set arrays and can be called
 * in any order.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class GuitarController_Canvas : MonoBehaviour 
{
	public GameObject linePref;
	public List<GameObject> lines;

	//Vectors to store pos of the strings
	private Vector3 string_1VibPos = new Vector3(0, -2.5f, 0);
	private Vector3 string_2VibPos = new Vector3(0, -1.5f, 0);
	private Vector3 string_3VibPos = new Vector3(0, -0.5f, 0);
	private Vector3 string_4VibPos = new Vector3(0, 0.5f, 0);
	private Vector3 string_5VibPos = new Vector3(0, 1.5f, 0);
	private Vector3 string_6VibPos = new Vector3(0, 2.5f, 0);

	public Vector3[] myStringsPosArr = new Vector3[6];

	public AudioSource[] myAudioSource;
	public AudioClip[] myAudioClip;

	void Start () 
	{
	}

	/// <summary>
	/// Both arrays need at least six entries, matched by index; a shorter one throws
	/// IndexOutOfRangeException in the matching Line method. PlayOneShot layers the clip over any
	/// sound already playing on that source.
	/// </summary>
	public void Line_1()
	{
		myAudioSource[0].PlayOneShot(myAudioClip[0], 1f);
	}
	public void Line_2()
	{
		myAudioSource[1].PlayOneShot(myAudioClip[1], 1f);
	}
	public void Line_3()
	{
		myAudioSource[2].PlayOneShot(myAudioClip[2], 1f);
	}
	public void Line_4()
	{
		myAudioSource[3].PlayOneShot(myAudioClip[3], 1f);
	}
	public void Line_5()
	{
		myAudioSource[4].PlayOneShot(myAudioClip[4], 1f);
	}
	public void Line_6()
	{
		myAudioSource[5].PlayOneShot(myAudioClip[5], 1f);
	}
}
