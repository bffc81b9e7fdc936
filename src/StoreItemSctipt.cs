/*
 * One item of the store, numbered as PreferenceManager keeps bought and equipped items. refreshItem shows its buy
 * button until it is bought, then its equip button, or its equipped tag when it is the equipped item;
 * setEquipped equips it.
 */
using UnityEngine;

public class StoreItemSctipt : MonoBehaviour
{
    public int itemNumber;
    public GameObject buyButton, equipButton, equippedTag;

    public void refreshItem()
    {
        bool bought = PreferenceManager.getitemBought(itemNumber);
        bool equipped = bought && PreferenceManager.getItemEquipped() == itemNumber;
        buyButton.SetActive(!bought);
        equipButton.SetActive(bought && !equipped);
        equippedTag.SetActive(equipped);
    }

    public void setEquipped()
    {
        PreferenceManager.setItemEquipped(itemNumber);
        equipButton.SetActive(false);
        equippedTag.SetActive(true);
    }
}
