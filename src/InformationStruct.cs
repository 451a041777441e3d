/*
 * Plain data for one information entry: its code, type, related item codes, panel, next link and
 * pattern.
 */
using UnityEngine;

public struct InformationStruct
{
	public string informationCode;
	public InformationType type;
	public int itemCode;
	public int interactionItemCode;
	public int changeItemCode;
	public string panel;
	public string next;
	public int pattern;
}
