/*
 * Holds one leaderboard news entry: its id, gang id, a sent value, title and text, a timestamp,
 * gold and cash, a category and an item id.
 */
using System;
using UnityEngine;

/// <summary>
/// This class holds the response data for leaderboard news
/// </summary>
public class LeaderBoardNewsBo
{
	private int _id;
	private int _gangid;
	private int _sent; 
	private string _news;
	/// <summary>
	/// An unassigned timestamp stays at default(DateTime), which is DateTime.MinValue.
	/// </summary>
	private DateTime _datetime;	
	private int _gold;	
	private double _cash;
	/// <summary>
	/// The news category is a double, while the other ids here are ints.
	/// </summary>
	private double _newscategory;
	private string _newsTitle;
	private int _itemid;
	
	
	/// <summary>
	/// The empty constructor leaves the strings null and every number at 0.
	/// </summary>
	public LeaderBoardNewsBo()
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
	public int gangid
	{
		get
		{
			return _gangid;
		}
		set
		{
			_gangid = value;
		}
	}	
	public int sent
	{
		get
		{
			return _sent;
		}
		set
		{
			_sent = value;
		}
	}
	public string news
	{
		get
		{
			return _news;
		}
		set
		{
			_news = value;
		}
	}
	public DateTime datetime
	{
		get
		{
			return _datetime;
		}
		set
		{
			_datetime = value;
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
	public double newscategory
	{
		get
		{
			return _newscategory;
		}
		set
		{
			_newscategory = value;
		}
	}
	public string newsTitle
	{
		get
		{
			return _newsTitle;
		}
		set
		{
			_newsTitle = value;
		}
	}

	public int itemid {
		get {
			return _itemid;
		}
		set {
			_itemid = value;
		}
	}

	



 
}
