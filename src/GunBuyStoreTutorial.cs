/*
 * Shows one store tutorial hint at a time. Each step calls DisableAll, then turns on its own panel
 * and usually the hand pointer, tweening the hand over its target. All steps except the welcome
 * one do nothing once the buy-gun tutorial flag is saved. The steps do not call each other, so
 * callers set their order.
 */
using UnityEngine;

public class GunBuyStoreTutorial : MonoBehaviour {
	public Transform Welcome, SelectGun, ClickBuy, ConfirmBuy, EquipGun, Back,PlayPanel;
	public GameObject gunButton, BuyButton, HandAnimation;
	public GameObject ShopButtonEp1, ShopButtonEp2, StartButtonEp1, StartButtonEp2;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void enforceWelcomeDialogue() {
		DisableAll();
		Welcome.gameObject.SetActive(true);
		// Hiding the buy button's parent keeps it untappable until EnforceGunBuy turns it back on.
		BuyButton.transform.parent.gameObject.SetActive(false);
	}
	
	public void EnforceGunSelection() {
		if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun()) { 
			DisableAll();
			BuyButton.transform.parent.gameObject.SetActive(false);
			SelectGun.gameObject.SetActive(true);
			HandAnimation.SetActive(true);
		}
	}
	
	public void EnforceGunBuy() {
		if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun()) { 
			DisableAll();
			BuyButton.transform.parent.gameObject.SetActive(true);
			ClickBuy.gameObject.SetActive(true);
			HandAnimation.SetActive(true);
			// Moves the hand to this local position over one second.
			LeanTween.moveLocal(HandAnimation, new Vector3(-64.5f, 136.4f, -18), 1);
		}
	}
	
	public void EnforceGunEquip() {
		if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun()) {
			DisableAll();
			HandAnimation.SetActive(true);
			EquipGun.gameObject.SetActive(true);
		}
	}
	
	public void EnforceGunBuyConfirmation() {
		if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun()) {
			DisableAll();
			HandAnimation.SetActive(true);
			ConfirmBuy.gameObject.SetActive(true);
			LeanTween.moveLocal(HandAnimation, new Vector3(31.7f, 201.3f, -18), 1);
		}
	}
	public void enforcePlay() {
		if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun()) {
			DisableAll();
			
			
			ShopButtonEp1.SetActive(false);
			ShopButtonEp2.SetActive(false);
			// Besides being hidden, both shop buttons get a world z of -200, with x and y kept.
			ShopButtonEp1.transform.position = new Vector3(ShopButtonEp1.transform.position.x, ShopButtonEp1.transform.position.y,-200);
			ShopButtonEp2.transform.position = new Vector3(ShopButtonEp2.transform.position.x, ShopButtonEp2.transform.position.y,-200);
			
			// Both start buttons pulse between their scale and 1.1 every 0.5 s, looping until
			// cancelled.
			LeanTween.scale (StartButtonEp1, Vector2.one * 1.1f, 0.5f).setLoopPingPong();
			LeanTween.scale (StartButtonEp2, Vector2.one * 1.1f, 0.5f).setLoopPingPong();
			PlayPanel.gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// Only the hint panels and the hand are reset here; the buy button's parent, the shop buttons
	/// and the start button tweens keep whatever state earlier steps left.
	/// </summary>
	public void DisableAll() {
		SelectGun.gameObject.SetActive(false);
		ClickBuy.gameObject.SetActive(false);
		ConfirmBuy.gameObject.SetActive(false);
		EquipGun.gameObject.SetActive(false);
		Welcome.gameObject.SetActive(false);
		HandAnimation.SetActive(false);
		PlayPanel.gameObject.SetActive(false);
		
	}
}
