/*
 * Sizes a UI Text's RectTransform from a fixed width and height per character. Width is capped at
 * maxWidth, and a line is added whenever the running character count passes that cap. Update grows
 * the box as the text lengthens, and ResetText clears both text and size.
 * ApplyMaxPossibleDimensions sizes the box for a whole string at once and freezes Update until
 * RemoveMaxApplied is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class BestFit : MonoBehaviour 
{
	public float widthPerCharacter = 30f;
	public float heightPerCharacter = 45f;
	public Text thisT;
	public RectTransform thisRT;

	public float curHeight;
	public float curWidth;

 	[Header("Set the bounds!")]
	public float maxHeight;
	[Header("Set the bounds!")]
	public float maxWidth;
	int tempL = 0;
	int lines = 0;
	int lettersPerLine = 0;

	bool maxApplied;
	// Use this for initialization
	void Start () 
	{

		
		Debug.Log("Initial Width = " + thisRT.rect.width + "\nInitial Height = " + thisRT.rect.height);
		ResetText();

	}

	// Update is called once per frame
	void Update () 
	{

		if(maxApplied == false)
		{
			curHeight = thisRT.rect.height;
			curWidth = thisRT.rect.width;
			if(tempL != thisT.text.Length)
			{
				// lettersPerLine rises by one per detected change in text length, not by the
				// number of characters added.
				lettersPerLine++;
				if(lettersPerLine * widthPerCharacter > maxWidth)
				{
					lines++;
					Debug.Log("Increased Line! , Lines = " + lines);
					lettersPerLine = 0;
				}
				float newWidth = widthPerCharacter * thisT.text.Length;
				if(newWidth >= maxWidth)
				{
					newWidth = maxWidth;
				}
				thisRT.sizeDelta = new Vector2(newWidth, heightPerCharacter * lines);
				tempL = thisT.text.Length;
			}
		}
		
	}

	public void ApplyMaxPossibleDimensions(string s)
	{
		lines =  1;
		lettersPerLine = 0;
		for(int i = 0; i < s.Length; i++)
		{
			lettersPerLine++;
			if(lettersPerLine * widthPerCharacter > maxWidth)
			{
				lines++;
				lettersPerLine = 0;
			}
		}
		// For example, 25 characters at width 30 with maxWidth 300: the count reaches 11 (330 >
		// 300) twice, so lines is 3 and the box becomes 300 by 135 at height 45.
		thisRT.sizeDelta = new Vector2(maxWidth, lines * heightPerCharacter);
		maxApplied = true;
	}

	public void RemoveMaxApplied()
	{
		maxApplied = false;
	}

	public void ResetText()
	{
		tempL = thisT.text.Length;
		thisRT.sizeDelta = new Vector2(0, 0);
		thisT.text = string.Empty;
		lines = 1;
		lettersPerLine = 0;
	}
}
