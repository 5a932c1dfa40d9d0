/*
 * Public methods with no arguments, suitable as Inspector UnityEvent targets, each logging and
 * writing a fixed label to rewardText.
 */
using UnityEngine;
using UnityEngine.UI;

public class myRewards : MonoBehaviour {

	public Text rewardText;
	public void MyReward1(){
		Debug.Log ("Here we can place our own rewards for 2X!");
		rewardText.text = "2X Reward!";
	}
	public void MyReward2(){
		Debug.Log ("Here we can place our own rewards for Continue!");
		rewardText.text = "Continue Reward!";
	}
}
