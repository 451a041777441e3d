/*
 * Places one checkpoint item in each of eight room groups and keeps those placements across
 * sessions. On first run, Start picks a random index per group and saves it under a SaveItem key.
 * Later runs read those keys back and place each item in the same slot. GetItem records collected
 * items in PlayerPrefs.
 */
using UnityEngine;

public class CheckPointItemControl : MonoBehaviour
{

    static CheckPointItemControl _instance;
    public static CheckPointItemControl instance { get { return _instance; } set { _instance = value; } }

    public InformationControl[] aRoom;
    public InformationControl[] bRoom;
    public InformationControl[] cRoom;
	public InformationControl[] dRoom;
    public InformationControl[] jRoom;
    public InformationControl[] labRoom;
    public InformationControl[] controlRoom;
    public InformationControl[] garden;

    int itemCount;

    int ran;
    void Awake()
    {
        _instance = this;
    }
    void Start()
    {
        // All placement is skipped unless at least one of the three profile percentages reaches
        // 60; itemCount then stays 0 until GetItem runs.
        if (PlayerPrefs.GetInt("AProfilePercent") < 60 &&
		       PlayerPrefs.GetInt("BProfilePercent") < 60 &&
		         PlayerPrefs.GetInt("CProfilePercent") < 60)
        {
            return;
        }
        itemCount = PlayerPrefs.GetInt("GetCheckPointItemCount");
        // Only the A-room key is tested. The other seven are written in the same pass below, so
        // they are taken to exist alongside it.
        if (PlayerPrefs.HasKey("SaveItemARoom"))
		{
			aRoom[PlayerPrefs.GetInt("SaveItemARoom")].SetCheckPointItem("A");
			bRoom[PlayerPrefs.GetInt("SaveItemBRoom")].SetCheckPointItem("B");
			cRoom[PlayerPrefs.GetInt("SaveItemCRoom")].SetCheckPointItem("C");
			dRoom[PlayerPrefs.GetInt("SaveItemDRoom")].SetCheckPointItem("D");
            jRoom[PlayerPrefs.GetInt("SaveItemJRoom")].SetCheckPointItem("J");
            labRoom[PlayerPrefs.GetInt("SaveItemLabRoom")].SetCheckPointItem("Lab");
            controlRoom[PlayerPrefs.GetInt("SaveItemControlRoom")].SetCheckPointItem("Con");
            garden[PlayerPrefs.GetInt("SaveItemGarden")].SetCheckPointItem("Garden");					
		}
		else
        {
            // The integer Random.Range excludes its maximum, so indices run from 0 to 4 and each
            // array needs at least five entries.
            ran = Random.Range(0, 5);
            aRoom[ran].SetCheckPointItem("A");
            PlayerPrefs.SetInt("SaveItemARoom", ran);

            ran = Random.Range(0, 5);
            bRoom[ran].SetCheckPointItem("B");
            PlayerPrefs.SetInt("SaveItemBRoom", ran);

            ran = Random.Range(0, 5);
            cRoom[ran].SetCheckPointItem("C");
            PlayerPrefs.SetInt("SaveItemCRoom", ran);

            ran = Random.Range(0, 5);
            dRoom[ran].SetCheckPointItem("D");
			PlayerPrefs.SetInt("SaveItemDRoom", ran);

            ran = Random.Range(0, 5);
            jRoom[ran].SetCheckPointItem("J");
            PlayerPrefs.SetInt("SaveItemJRoom", ran);

            ran = Random.Range(0, 5);
            labRoom[ran].SetCheckPointItem("Lab");
            PlayerPrefs.SetInt("SaveItemLabRoom", ran);

            ran = Random.Range(0, 5);
            controlRoom[ran].SetCheckPointItem("Con");
            PlayerPrefs.SetInt("SaveItemControlRoom", ran);

            ran = Random.Range(0, 5);
            garden[ran].SetCheckPointItem("Garden");
            PlayerPrefs.SetInt("SaveItemGarden", ran);
		}
	}


    public void GetItem()
    {
        // Both keys get the same value, so the total mirrors the current count: a stored count of
        // 2 becomes 3 in both.
        itemCount++;
        PlayerPrefs.SetInt("GetCheckPointItemCount", itemCount);
		PlayerPrefs.SetInt ("TotalCheckPointItemCount", itemCount);
    }
	/// <summary>
	/// Read from PlayerPrefs rather than itemCount, so it reflects the saved value even when Start
	/// returned early.
	/// </summary>
	public int ReturnGetItem()
	{
		return PlayerPrefs.GetInt ("TotalCheckPointItemCount");
	}
}
