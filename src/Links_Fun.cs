/*
 * Holds a Play Store developer link, a privacy policy link and a Facebook link for whichever
 * account is picked in the Inspector. Start calls account_links once, which fills the three
 * strings from the chosen enum value.
 */
using UnityEngine;

public class Links_Fun : MonoBehaviour {
	[HideInInspector]
	public string more, privacy, facebook;
	public SelectAccount currentAccount;
	public enum SelectAccount {
		Tab_2_Fun,
		PelroZo_Games,
		RenreVik,
		NorsaRex,
		TelvoLio,
		DravoDex,
		SyraVio
	}
	// Use this for initialization
	void Start () {
		account_links ();
	}
	/// <summary>
	/// Each branch is a separate if, but only one can equal currentAccount, so it overwrites all
	/// three strings at most once per call. For example, PelroZo_Games takes the second branch.
	/// </summary>
	public void account_links(){
		if (currentAccount == SelectAccount.Tab_2_Fun) {
			more = "https://play.google.com/store/apps/dev?id=0000000000000000001&hl=en";
			privacy = "http://studio-one.example/privacy-policy.html";
			facebook = "https://web.facebook.com/ExampleStudioOne/?ref=bookmarks";
		}
		if (currentAccount == SelectAccount.PelroZo_Games) {
			more = "https://play.google.com/store/apps/dev?id=0000000000000000002";
			privacy = "http://studio-two.example/privacy-policy.html";
			facebook = "https://www.facebook.com/ExampleStudioTwo/";
		}
		if(currentAccount == SelectAccount.RenreVik){
			more = "https://play.google.com/store/apps/dev?id=0000000000000000003";
			privacy = "http://studio-three.example/privacy-policy.html";
			facebook = "https://www.facebook.com/ExampleStudioThree/";
		}
		if(currentAccount == SelectAccount.NorsaRex){
			more = "https://play.google.com/store/apps/dev?id=0000000000000000004";
			privacy = "http://studio-four.example/privacy-policy.html";
			facebook = "https://www.facebook.com/ExampleStudioFour/";
		}
		if(currentAccount == SelectAccount.TelvoLio){
			more = "https://play.google.com/store/apps/dev?id=0000000000000000005";
			privacy = "http://studio-five.example/privacy-policy.html";
			facebook = "https://www.facebook.com/ExampleStudioFive/";
		}
	}
}
