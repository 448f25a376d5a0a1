/*
 * Holds one leaderboard reward: the board type and category, the position it applies to, and the
 * gold, cash and item id it gives. It also carries a description, under the property name
 * discription. LeaderBoard keeps three lists of these, one each for the daily, weekly and monthly
 * periods.
 */
using UnityEngine;
public class LeaderboarRewardBO
{
	private int _id; 
	private int _leaderboardType; 
	private int _Category;	
	private int _gold;	
	private int _position;
	private string _discription;
	private double _cash;
	private int _itemid;
	
	
	/// <summary>
	/// The empty constructor leaves the description null and every number at 0.
	/// </summary>
	public LeaderboarRewardBO()
	{
		
	}
	
	public int id
	{
		get
		{
			return _id;
		}
		set
		{
			_id = value;
		}
	}
	public int leaderboardType
	{
		get
		{
			return _leaderboardType;
		}
		set
		{
			_leaderboardType = value;
		}
	}
	public int Category
	{
		get
		{
			return _Category;
		}
		set
		{
			_Category = value;
		}
	}	
	public int gold
	{
		get
		{
			return _gold;
		}
		set
		{
			_gold = value;
		}
	}
	public int position
	{
		get
		{
			return _position;
		}
		set
		{
			_position = value;
		}
	}
	public string discription
	{
		get
		{
			return _discription;
		}
		set
		{
			_discription = value;
		}
	}	
	public double cash
	{
		get
		{
			return _cash;
		}
		set
		{
			_cash = value;
		}
	}
	public int itemid
	{
		get
		{
			return _itemid;
		}
		set
		{
			_itemid = value;
		}
	}

 
}
