/*
 * Runs tutorial dialogue sequences. GiveDialogue picks a named set from the inspector-filled
 * allPossibleDialogues and shows its first entry, then SkipDialogue and NextDialogue move through
 * that set. For each entry, ArrangeUI places the box, tutor image, background and blocker, and
 * sets givingDialogue so that Update types the text out one character at a time. A BestFit
 * component is reset before each entry and told when to freeze or resume sizing, so the box tracks
 * the visible text.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Dialogue_Manager : MonoBehaviour 
{
	[System.Serializable]
	public class dialogues
	{
		public string dialogue;
		public bool isInteractable;
		public bool below;
		public bool allowedToContineOnTap;

		public bool tutorRight;

		public bool transparentBlocking;
	}

	[System.Serializable]

	public class allDialogues
	{
		public string name;
		public dialogues[] theDialogues;
	}
	public GameObject allUI;
	public GameObject dialogueUI;
	public GameObject bgImg;
	public Text dialogueText;
	public RectTransform tutorIMG;

	public bool givingDialogue;
	int charIndex;
	public float tempTimer;
	public allDialogues[] allPossibleDialogues;

	dialogues dialogueToDeliver;
	dialogues[] allDialoguesToDeliver;

	public enum tutorialDialogueTypes
	{
		firstGunPurhase,
		firstGunUpgrade,
		primaryMissionsIntro
	}

	public tutorialDialogueTypes dialogueSeries;

	int dialogueIndex;

	public BestFit bf;

	[Tooltip("To place Dialogue UI")]
	public float belowPos;

	[Tooltip("To place Dialogue UI")]
	public float upperPos;

	[Tooltip("To place Tutor Image")]
	public float tutorRightPos;

	[Tooltip("To place Tutor Image")]
	public float tutorLeftPos;

	public GameObject transparentBlocker;
	// Use this for initialization
	void Start () 
	{
		allUI.gameObject.SetActive(false);
		transparentBlocker.gameObject.SetActive(false);
    }

	public void GiveDialogue(tutorialDialogueTypes d)
	{
		bf.ResetText();
		dialogueIndex = 0;
		dialogueSeries = d;

		if(d == tutorialDialogueTypes.firstGunPurhase)
		{
			for(int i = 0; i < allPossibleDialogues.Length; i++)
			{
				// The set is found by exact name match, and the loop does not stop at the first
				// hit, so a duplicated name resolves to the later entry.
				if(allPossibleDialogues[i].name == "Gun Purchase Tutorial Dialogues")
				{
					allDialoguesToDeliver = allPossibleDialogues[i].theDialogues;
					dialogueToDeliver = allDialoguesToDeliver[dialogueIndex];
				}
			}
		}

		else if(d == tutorialDialogueTypes.primaryMissionsIntro)
		{
			for(int i = 0; i < allPossibleDialogues.Length; i++)
			{
				if(allPossibleDialogues[i].name == "Primary Missions Unlock Dialogues")
				{
					allDialoguesToDeliver = allPossibleDialogues[i].theDialogues;
					dialogueToDeliver = allDialoguesToDeliver[dialogueIndex];
				}
			}
		}

		ArrangeUI();
	}

	public void NextDialogue()
	{
		
		// Advances only while a later entry exists; on the last entry the call does nothing.
		if(dialogueIndex < allDialoguesToDeliver.Length - 1)
		{
			if(allUI.activeSelf == false)
			{
				allUI.SetActive(true);
			}
			dialogueIndex++;
			bf.ResetText();
			dialogueToDeliver = allDialoguesToDeliver[dialogueIndex];
			ArrangeUI();
			// Clears any size freeze set by SkipDialogue so BestFit resumes growing with the new
			// text.
			bf.RemoveMaxApplied();
		}
	}

	void ArrangeUI()
	{
		if(dialogueToDeliver.isInteractable)
		{
			bgImg.SetActive(false);
		}
		else
		{
			bgImg.SetActive(true);
		}

		if(dialogueToDeliver.below == true)
		{
			if(dialogueToDeliver.tutorRight == false)
			{
				// The box x offset is 160 with the tutor on the left and -129 with it on the
				// right; y comes from belowPos or upperPos.
				dialogueUI.GetComponent<RectTransform>().anchoredPosition = new Vector2(160, belowPos);
			}
			else
			{
				dialogueUI.GetComponent<RectTransform>().anchoredPosition = new Vector2(-129, belowPos);
			}
		}
		else
		{
			if(dialogueToDeliver.tutorRight == false)
			{
				dialogueUI.GetComponent<RectTransform>().anchoredPosition = new Vector2(160, upperPos);
			}
			else
			{
				dialogueUI.GetComponent<RectTransform>().anchoredPosition = new Vector2(-129, upperPos);
			}
		}

		if(dialogueToDeliver.tutorRight == true)
		{
			tutorIMG.anchoredPosition = new Vector2(tutorRightPos, 128);
			// A 180-degree turn about Y mirrors the tutor image when it stands on the right.
			tutorIMG.eulerAngles = new Vector3(0,180,0);
		}
		else
		{

			tutorIMG.anchoredPosition = new Vector2(tutorLeftPos, 128);
			tutorIMG.eulerAngles = new Vector3(0,0,0);
		}

		if(dialogueToDeliver.transparentBlocking)
		{
			transparentBlocker.SetActive(true);
		}
		else
		{
			transparentBlocker.SetActive(false);
		}

		givingDialogue = true;
		allUI.gameObject.SetActive(true);
	}
	// Update is called once per frame
	void Update () 
	{
		
		if(dialogueToDeliver != null)
		{
			string dText = dialogueToDeliver.dialogue;

			if(!givingDialogue)
			{
				dialogueText.text = dText;
				charIndex = 0;
				// Once typing is over, the full text is shown and the cursor is rearmed, so the
				// next ArrangeUI starts typing from the first character.
				tempTimer = 0.01f;
			}
			else
			{
				string s = string.Empty;
				if(tempTimer > 0)
				{
					tempTimer = tempTimer - Time.deltaTime;
				}
				// With a 0.01 s interval and frames of about 0.0167 s, the timer drops below zero
				// every frame, so one character is added per frame.
				if(tempTimer <= 0)
				{
					tempTimer = 0;
					if(charIndex < dText.Length - 1)
					{
						charIndex = charIndex + 1;
					}
					tempTimer = 0.01f;
				}

				for(int j = 0; j <= charIndex; j++)
				{
					char c = dText[j];
					s = s + c;
				}

				// Typing ends when the rebuilt prefix equals the whole text, that is, once
				// charIndex reaches the last index.
				if(s.CompareTo(dText) == 0)
				{
					givingDialogue = false;
				}
				dialogueText.text = s;
			}
		}
	}

	public void SkipDialogue()
	{
		// A tap while typing finishes the line and sizes the box for the full text at once. A
		// later tap advances only if the entry allows it; otherwise it only hides the UI on the
		// first entry of the primaryMissionsIntro set.
		if(givingDialogue)
		{
			givingDialogue = false;
			bf.ApplyMaxPossibleDimensions(dialogueToDeliver.dialogue);
		}
		else
		{
			bf.RemoveMaxApplied();
			if(dialogueToDeliver.allowedToContineOnTap)
			{
				NextDialogue();
			}
			else
			{
				if(dialogueSeries == tutorialDialogueTypes.primaryMissionsIntro)
				{
					if(dialogueIndex == 0)
					{
						allUI.SetActive(false);
					}
				}
			}
		}
	}

	public void HideDialogues()
	{
		Debug.Log("Hiding all UI!");
		allUI.SetActive(false);
	}

	public void DelayedNextDialogue(float f)
	{
		StartCoroutine(NextDialogueDelayed(f));
	}

	IEnumerator NextDialogueDelayed(float f)
	{
		yield return new WaitForSeconds(f);
		// The blocker is hidden before advancing; ArrangeUI inside NextDialogue turns it back on
		// if the next entry asks for it.
		if(transparentBlocker != null)
		{
			transparentBlocker.SetActive(false);
		}
		NextDialogue();	
	}
}
