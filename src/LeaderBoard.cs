/*
 * Holds one leaderboard reply. It includes the category, name, count, the player's position, the
 * total user count and the list of gangs. It also holds the seconds left in the daily, weekly and
 * monthly periods, one reward list for each period, and four top-percent values. Every member is a
 * plain property over a private field, with no checks, so values are stored exactly as assigned.
 */
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// This class holds the response data for leaderboard response
/// </summary>
public class LeaderBoard
{
	private int _limitSize; 
	private int _type; 
	/// <summary>
	/// Created empty by its initializer, so ListGang is non-null until the setter replaces it.
	/// </summary>
	private List<gangBO> _listGang = new List<gangBO>(); 
	private int _leaderBoardCategory;
	private string _name;	
	private int _count;
	private int _UserPosition;
	private double _totalUserCount;
	/// <summary>
	/// The remaining-seconds values are doubles, so fractional seconds are kept.
	/// </summary>
	private double _WeeklyRemainingSeconds;
	private double _dailyRemainingSeconds;
	private double _MonthlyRemainingSeconds;
	/// <summary>
	/// An untyped second gang list. Unlike ListGang, it starts null.
	/// </summary>
	private System.Collections.ArrayList _arrListOfGangBO; 
	private List<LeaderboarRewardBO> _dilyRewardLeaderBoard;
	private List<LeaderboarRewardBO> _WeeklyRewardLeaderBoard;
	private List<LeaderboarRewardBO> _MonthlyRewardLeaderBoard;
	/// <summary>
	/// Four long values named for the 1, 5, 20 and 50 percent tiers. Each defaults to 0.
	/// </summary>
	private long _Top1Percent;
	private long _Top5Percent;
	private long _Top20Percent;
	private long _Top50Percent;

	/// <summary>
	/// Creates the three reward lists through their property setters. The daily list's property is
	/// spelled dilyRewardLeaderBoard.
	/// </summary>
	public LeaderBoard()
	{
		WeeklyRewardLeaderBoard = new List<LeaderboarRewardBO>();
		dilyRewardLeaderBoard = new List<LeaderboarRewardBO>();
		MonthlyRewardLeaderBoard = new List<LeaderboarRewardBO>();
	}

	public int leaderBoardCategory
	{
		get
		{
			return _leaderBoardCategory;
		}
		set
		{
			_leaderBoardCategory = value;
		}
	}
	public string name
	{
		get
		{
			return _name;
		}
		set
		{
			_name = value;
		}
	}
	public int count
	{
		get
		{
			return _count;
		}
		set
		{
			_count = value;
		}
	}
	public int UserPosition
	{
		get
		{
			return _UserPosition;
		}
		set
		{
			_UserPosition = value;
		}
	}
	public double TotalUserCount
	{
		get
		{
			return _totalUserCount;
		}
		set
		{
			_totalUserCount = value;
		}
	}
	/// <summary>
	/// The setter accepts any list, including null, and replaces the initial empty one.
	/// </summary>
	public List <gangBO> ListGang {
		get {
			return _listGang;
		}
		set {
			_listGang = value;
		}
	}
	public int LimitSize {
		get {
			return _limitSize;
		}
		set {
			_limitSize = value;
		}
	}
	public int Type {
		get {
			return _type;
		}
		set {
			_type = value;
		}
	}
	public System.Collections.ArrayList ArrListOfGangBO {
		get {
			return _arrListOfGangBO;
		}
		set {
			_arrListOfGangBO = value;
		}
	}
	public double WeeklyRemainingSeconds {
		get {
			return _WeeklyRemainingSeconds;
		}
		set {
			_WeeklyRemainingSeconds = value;
		}
	}
	public double dailyRemainingSeconds {
		get {
			return _dailyRemainingSeconds;
		}
		set {
			_dailyRemainingSeconds = value;
		}
	}
	public double MonthlyRemainingSeconds {
		get {
			return _MonthlyRemainingSeconds;
		}
		set {
			_MonthlyRemainingSeconds = value;
		}
	}
	public List<LeaderboarRewardBO> dilyRewardLeaderBoard {
		get {
			return _dilyRewardLeaderBoard;
		}
		set {
			_dilyRewardLeaderBoard = value;
		}
	}
	public List<LeaderboarRewardBO> WeeklyRewardLeaderBoard {
		get {
			return _WeeklyRewardLeaderBoard;
		}
		set {
			_WeeklyRewardLeaderBoard = value;
		}
	}
	public List<LeaderboarRewardBO> MonthlyRewardLeaderBoard {
		get {
			return _MonthlyRewardLeaderBoard;
		}
		set {
			_MonthlyRewardLeaderBoard = value;
		}
	}
	public long Top1Percent {
		get {
			return _Top1Percent;
		}
		set {
			_Top1Percent = value;
		}
	}
	public long Top5Percent {
		get {
			return _Top5Percent;
		}
		set {
			_Top5Percent = value;
		}
	}
	public long Top20Percent {
		get {
			return _Top20Percent;
		}
		set {
			_Top20Percent = value;
		}
	}
	public long Top50Percent {
		get {
			return _Top50Percent;
		}
		set {
			_Top50Percent = value;
		}
	}
}
