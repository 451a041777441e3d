/*
 * Game-wide enums for rooms, kinds of information entry, sound effects, mini-game block kinds and
 * colours, player collider sides and guitar codes. None sets explicit values, so each counts up
 * from 0 in the listed order.
 */
using UnityEngine;

public enum Room
{
	/// <summary>
	/// Implicit values follow declaration order, so reordering members changes any int casts or
	/// stored numbers.
	/// </summary>
	My_Room,
	A_Room,
	B_Room,
	C_Room,
	J_Room,
	Lab,
	Control_Room,
	Garden,
	Toilet,
	Warehouse,
	AirLock
}

public enum InformationType
{
	None,
	GetItem,
	ChangeItem,
	ChangeInformation,
	Popup,
	MiniGame,
	Dialog
}

public enum MiniGameTimingHpType
{
	one, two, three
}

/// <summary>
/// Sound keys whose order fixes their int values.
/// </summary>
public enum EffectSound
{
	guideAlram, dialogBlock, moveMap, redAlert, Grrr, Earthquake, Scream, MiniGameClear, DoorLock, MiniGamePasswordBlockClick,
	MiniGameSelectSound, MiniGameBlockTouch, MiniGameBulletDamaged, MiniGameSwap, MiniGameColor, MiniGameWrong, MiniGameRotate, MiniGameBtnClick
}

/// <summary>
/// The value is the digit a MiniGamePasswordBlock wheel must show.
/// </summary>
public enum MiniGamePasswordBlockType
{
	Zero, One, Two, Three, Four, Five, Six, Seven, Eight, Nine
}

public enum MiniGamePassword2BlockType
{
	ReverseTrignale,
	X,
	cross,
	Triangle,
	O
}

public enum MiniGameFindBlockType
{
	Shoes,
	Label,
	Mask,
	Toy,
	Bird,
	Girl,
	Poison,
	Bug,
	Air
}

public enum MiniGameLogicBlockType
{
	Blank,
	Slash,
	X
}

public enum PlayerColliderType
{
	Top,
	Bottom,
	Left,
	Right
}

public enum GuitarCode
{
	Code000,
	Code200,
	Code202,
	Code300,
	Code302,
	Code500,
	Code555,
	Code700,
	Code755,
	Code778,
	Code800,
	Code855,
	Code878,
	Code1000,
	Code1178,
	Code1200
}

public enum ColorValueInMiniGame
{
	White, Black, Red, Pink
}
