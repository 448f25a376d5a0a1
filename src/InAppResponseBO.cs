/*
 * Holds a purchase reply: the gang id, a status string, gold, and cash in hand.
 */
using UnityEngine;

public class InAppResponseBO
{
	public long gangId;
	public string status;
	public int gold;
	public double CashInHand;
	public InAppResponseBO ()
	{
		
	}
}
