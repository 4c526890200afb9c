/// <summary>
/// Shared enums for message kinds, account types with explicit numeric codes, gender, and four
/// directions numbered 0 to 3.
/// </summary>
public enum MsgType
{
	UIMessage,
	NetMessage
}

public enum AccountType
{
	ANONYMOUS = 0,
	REGISTERED = 1,
	SINA_WEIBO = 2,
	QQ = 3,
	QQ_WEIBO = 4,
	ND91 = 5,
	TYPE1 = 11,
	TYPE2 = 12,
	TYPE3 = 13,
	TYPE4 = 14,
	TYPE5 = 15,
	TYPE6 = 16,
	TYPE7 = 17,
	TYPE8 = 18,
	TYPE9 = 19,
	TYPE10 = 20
}

public enum Gender
{
	UNKNOW = 0,
	MALE,
	FEMALE
}

public enum Direction
{
	Forward = 0,
	Left = 1,
	Right = 2,
	Back = 3
}
