/*
 * Holds game-wide values in static fields that other scripts read and change directly: scores,
 * boss and player life flags, pause, per-level health tables and three player flags. Save writes
 * selected values under fixed string keys through ES2.Save, and Load reads them back in the same
 * order. MainMenuButton calls Load on start and Save before quitting. Values that are not saved,
 * such as CurrentScore, exist only in memory.
 */
using UnityEngine;

public class GameState : MonoBehaviour {
	public static int TotalScore;

	public static int CurrentScore;
	public static int KillEnemyNumber;
	
	public static int BossId=1;
	public static int MissionId=1;
	public static int PlayerId=1;
	
	public static bool IsLive;
	public static bool BossLive;
	/// <summary>
	/// When true, Boss10Contr starts with full health from BossHealth; when false, it starts with
	/// half.
	/// </summary>
	public static bool ReadyBackScene=true;

	public static int shuijingNumber=1000;

	public static int[] NeedshujiNumber=new int[]
		{ 1000,3000,5000,7000,9000,11000,13000,15000,17000,19000,0};

	public static  int FirstPlayerFlag=0;
	public static  int SecondPlayerFlag=0;
	public static  int ThirdPlayerFlag=0;

	/// <summary>
	/// One score per mission, twelve in all. AchieveBack sums them, and Save and Load store each
	/// under its own key.
	/// </summary>
	public static int[] MissionScore=new int[12];

	/// <summary>
	/// Boss10Contr's Update returns at once while this is true.
	/// </summary>
	public static  bool IsPause=false;
	/// <summary>
	/// Indexes 0 to 2 are saved under the keys Player1Health to Player3Health.
	/// </summary>
	public static int[] PlayerHealth=new int[]{10,10,10};
	public static int EnergyNumber=0;//能量道具条数

	/// <summary>
	/// Twelve entries laid out in rows of four, each row starting higher than the last.
	/// </summary>
	public static int[] SmallEnemyHealth=new int[]{2,3,4,5,
		3,4,5,6,
		4,5,6,7};

	public static int[] MiddleEnemyHealth=new int[]{4,6,8,10,
		7,9,11,13,
		10,12,14,16};

	/// <summary>
	/// Boss10Contr reads index 9, which is 800.
	/// </summary>
	public static int[] BossHealth=new int[]{500,600,700,800,
		600,700,800,900,
		700,800,900,1000};
	public static bool BossChuxian=false;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Writes 19 values: three healths, three flags, shuijingNumber and twelve mission scores. The
	/// key names must match those in Load.
	/// </summary>
	public static void Save() 
	{
		ES2.Save<int>(PlayerHealth[0], "Player1Health"); // This is an int
		ES2.Save<int>(PlayerHealth[1], "Player2Health"); // This is an int
		ES2.Save<int>(PlayerHealth[2], "Player3Health"); // This is an int
		ES2.Save<int>(FirstPlayerFlag, "FirstPlayerFlag"); // This is an int
		ES2.Save<int>(SecondPlayerFlag, "SecondPlayerFlag"); // This is an int
		ES2.Save<int>(ThirdPlayerFlag, "ThirdPlayerFlag"); // This is an int
		ES2.Save<int>(shuijingNumber, "shuijingNumber"); // This is an int
		
		ES2.Save<int>(GameState.MissionScore[0], "Mission1Score"); // This is an int
		ES2.Save<int>(GameState.MissionScore[1], "Mission2Score"); // This is an int
		ES2.Save<int>(GameState.MissionScore[2], "Mission3Score"); // This is an int
		ES2.Save<int>(GameState.MissionScore[3], "Mission4Score"); // This is an int
		ES2.Save<int>(GameState.MissionScore[4], "Mission5Score"); // This is an int
		ES2.Save<int>(GameState.MissionScore[5], "Mission6Score"); // This is an int
		ES2.Save<int>(GameState.MissionScore[6], "Mission7Score"); // This is an int
		ES2.Save<int>(GameState.MissionScore[7], "Mission8Score"); // This is an int
		ES2.Save<int>(GameState.MissionScore[8], "Mission9Score"); // This is an int
		ES2.Save<int>(GameState.MissionScore[9], "Mission10Score"); // This is an int
		ES2.Save<int>(GameState.MissionScore[10], "Mission11Score"); // This is an int
		ES2.Save<int>(GameState.MissionScore[11], "Mission12Score"); // This is an int


	}
	public static void Load() 
	{
		
		// Each read is guarded by its key, and the method returns at the first missing one, so
		// every later value keeps its in-memory value; on a run with no saved data, nothing
		// changes.
		if (ES2.Exists("Player1Health")==false){return;}
		GameState.PlayerHealth[0]=ES2.Load<int>("Player1Health");

		if (ES2.Exists("Player2Health")==false){return;}
		GameState.PlayerHealth[1]=ES2.Load<int>("Player2Health");

		if (ES2.Exists("Player3Health")==false){return;}
		GameState.PlayerHealth[2]=ES2.Load<int>("Player3Health");

		if (ES2.Exists("FirstPlayerFlag")==false){return;}
		FirstPlayerFlag=ES2.Load<int>("FirstPlayerFlag");

		if (ES2.Exists("SecondPlayerFlag")==false){return;}
		SecondPlayerFlag=ES2.Load<int>("SecondPlayerFlag");

		if (ES2.Exists("ThirdPlayerFlag")==false){return;}
		ThirdPlayerFlag=ES2.Load<int>("ThirdPlayerFlag");

		if (ES2.Exists("shuijingNumber")==false){return;}
		shuijingNumber=ES2.Load<int>("shuijingNumber");

		if (ES2.Exists("Mission1Score")==false){return;}
		MissionScore[0]=ES2.Load<int>("Mission1Score");

		if (ES2.Exists("Mission2Score")==false){return;}
		MissionScore[1]=ES2.Load<int>("Mission2Score");

		if (ES2.Exists("Mission3Score")==false){return;}
		MissionScore[2]=ES2.Load<int>("Mission3Score");

		if (ES2.Exists("Mission4Score")==false){return;}
		MissionScore[3]=ES2.Load<int>("Mission4Score");

		if (ES2.Exists("Mission5Score")==false){return;}
		MissionScore[4]=ES2.Load<int>("Mission5Score");

		if (ES2.Exists("Mission6Score")==false){return;}
		MissionScore[5]=ES2.Load<int>("Mission6Score");

		if (ES2.Exists("Mission7Score")==false){return;}
		MissionScore[6]=ES2.Load<int>("Mission7Score");

		if (ES2.Exists("Mission8Score")==false){return;}
		MissionScore[7]=ES2.Load<int>("Mission8Score");

		if (ES2.Exists("Mission9Score")==false){return;}
		MissionScore[8]=ES2.Load<int>("Mission9Score");

		if (ES2.Exists("Mission10Score")==false){return;}
		MissionScore[9]=ES2.Load<int>("Mission10Score");

		if (ES2.Exists("Mission11Score")==false){return;}
		MissionScore[10]=ES2.Load<int>("Mission11Score");

		if (ES2.Exists("Mission12Score")==false){return;}
		MissionScore[11]=ES2.Load<int>("Mission12Score");
		
	}


}
