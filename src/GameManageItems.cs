using UnityEngine;

/// <summary>
/// The player's stock, kept in PlayerPrefs: watermelons, Undo (ReversSpell), Flash (ShowTheWay), Dash
/// (LeadTheWay) and the lives of the Endless run.
/// </summary>
public class GameManageItems
{
	/// <summary>
	/// Returns the first-run mark as it was, then sets it, so the defaults are written only once.
	/// </summary>
	public int SetDefaultToItems()
	{
		int mark = PlayerPrefs.GetInt("ItemsDefault");
		PlayerPrefs.SetInt("ItemsDefault", 1);
		return mark;
	}

	public int Get_WatermeloneFromPlayerpref()
	{
		return PlayerPrefs.GetInt("Watermelone");
	}

	public void Set_WatermeloneToPlayerpref(int count)
	{
		PlayerPrefs.SetInt("Watermelone", count);
	}

	public void Set_WatermeloneDefault()
	{
		Set_WatermeloneToPlayerpref(0);
	}

	public int Get_ReversSpellFromPlayerpref()
	{
		return PlayerPrefs.GetInt("ReversSpell");
	}

	public void Set_ReversSpellToPlayerpref(int count)
	{
		PlayerPrefs.SetInt("ReversSpell", count);
	}

	public void Set_ReversSpellDefault()
	{
		Set_ReversSpellToPlayerpref(0);
	}

	public int Get_ShowTheWayFromPlayerpref()
	{
		return PlayerPrefs.GetInt("ShowTheWay");
	}

	public void Set_ShowTheWayToPlayerpref(int count)
	{
		PlayerPrefs.SetInt("ShowTheWay", count);
	}

	public void Set_ShowTheWayDefault()
	{
		Set_ShowTheWayToPlayerpref(0);
	}

	public int Get_LeadTheWayFromPlayerpref()
	{
		return PlayerPrefs.GetInt("LeadTheWay");
	}

	public void Set_LeadTheWayToPlayerpref(int count)
	{
		PlayerPrefs.SetInt("LeadTheWay", count);
	}

	public void Set_LeadTheWayDefault()
	{
		Set_LeadTheWayToPlayerpref(0);
	}

	public int Get_EndlessLifeValue()
	{
		return PlayerPrefs.GetInt("EndlessLife");
	}

	public void Set_EndlessLifeValue(int life)
	{
		PlayerPrefs.SetInt("EndlessLife", life);
	}

	/// <summary>
	/// -1 means there is no Endless run to resume.
	/// </summary>
	public void Set_EndlessLifeDefault()
	{
		Set_EndlessLifeValue(-1);
	}
}
