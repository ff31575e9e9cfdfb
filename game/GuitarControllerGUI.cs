using System.Collections.Generic;
using UnityEngine;

public class GuitarControllerGUI : MonoBehaviour 
{
	public GUITexture[] stringsGui;
	public AudioClip[] mAudioClp;
	public AudioSource[] myAudioSrc;

	public List<GameObject> lines;
	public GameObject _gameobject;
	private float buildTexPageWidth = 1280f; //assets were created based on this page width
	private float buildTexPageHeight = 800f; //assets were created based on this page height

	/// <summary>
	/// Scales a texture drawn for the 1280x800 page to the current screen, each axis separately.
	/// Example: 640 wide on a 1920-wide screen gives 1920 * 0.5 = 960.
	/// </summary>
	void GuiTextureSizer (GUITexture guitextureName, float textureWidth, float textureHeight) 
	{
		guitextureName.pixelInset = new Rect(0f, 0f, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight))  ;
	}
	
	void Start () 
	{
		for( float i = 0f; i <= 6; i++ )
		{
			Debug.Log("for::i:"+i);
			GameObject theLine = (GameObject)Instantiate(_gameobject);
			lines.Add(theLine);
		}
	}


}
