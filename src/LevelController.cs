/*
 * Sets up one level marker on the level-select map, using data from the parent's LevelLoader.
 * Start chooses a tile of the sign texture from the level's three achievement flags. It then
 * checks each unlock requirement and either spawns a lock or lights the marker. An arrow marks the
 * level after the last one played. For a locked level it builds the unlock text, in German when
 * the saved language is 0 and in English otherwise. Select passes the level index, lock state and
 * text to the loader.
 */
using UnityEngine;
[System.Serializable]
public class LevelController : MonoBehaviour
{
	public int level;
	public int unlockLevel = 0;
	public int unlockPoints = 0;
	public int unlockTime = 0;
	public int unlockApple = 0;
	private LevelLoader levelLoader;
	private Light levelLight;
	private bool unlocked = true;
	private string levelName;
	private int currentTime;
	private int targetTime;
	private int currentPoints;
	private int targetPoints;
	private bool played;
	private bool apple;
	private bool[] achievementUnlocked;
	private int achievementCode;
	private Vector2 offset;
	private string unlockText;
	private int lang;
	public virtual void Awake()
	{
		levelLoader = ( (LevelLoader)(this.transform.parent.GetComponent( typeof( LevelLoader ) )) );
		levelLight = ( (Light)(this.transform.Find( "light" ).GetComponent( typeof( Light ) )) );
		lang = PlayerPrefs.GetInt( "language", 0 );
		achievementUnlocked = new bool[ 3 ];
		// level becomes zero-based here, and Start runs later on that index. unlockLevel stays
		// one-based, hence the minus one below.
		level--;
	}
	public virtual void Start()
	{
		achievementUnlocked = levelLoader.GetAchievement( level );
		// The offsets pick a cell of a grid four columns wide and two rows high. For example,
		// flags (true, false, false) give (0.25, 0), and no flags leave the default (0, 0). The
		// branches that assign only one component rely on the other still being zero.
		if( achievementUnlocked[ 0 ] )
		{
			if( achievementUnlocked[ 1 ] )
			{
				if( achievementUnlocked[ 2 ] )
				{
					offset = new Vector2( 0.75f, 0.5f );
				}
				else
				{
					offset.y = 0.5f;
				}
			}
			else
			{
				if( achievementUnlocked[ 2 ] )
				{
					offset = new Vector2( 0.5f, 0.5f );
				}
				else
				{
					offset.x = 0.25f;
				}
			}
		}
		else
		{
			if( achievementUnlocked[ 1 ] )
			{
				if( achievementUnlocked[ 2 ] )
				{
					offset = new Vector2( 0.25f, 0.5f );
				}
				else
				{
					offset.x = 0.5f;
				}
			}
			else
			{
				if( achievementUnlocked[ 2 ] )
				{
					offset.x = 0.75f;
				}
			}
		}
		this.transform.Find( "schild/screen" ).gameObject.renderer.material.SetTextureOffset( "_MainTex", offset );
		// A requirement of 0 is turned off. Each requirement that is not met locks the level on
		// its own.
		if( ( unlockLevel != 0 ) && !levelLoader.GetPlayed( unlockLevel - 1 ) )
		{
			unlocked = false;
		}
		if( ( unlockPoints != 0 ) && ( unlockPoints > levelLoader.GetCurrentPointsTotal() ) )
		{
			unlocked = false;
		}
		if( ( unlockTime != 0 ) && ( unlockTime > levelLoader.GetTimeTotal() ) )
		{
			unlocked = false;
		}
		if( ( unlockApple != 0 ) && ( unlockApple > levelLoader.GetAppleTotal() ) )
		{
			unlocked = false;
		}
		// Index 7 is the eighth level, which also needs the static unlockGame flag.
		if( ( level == 7 ) && !LevelLoader.unlockGame )
		{
			unlocked = false;
		}
		if( !unlocked )
		{
			Instantiate( Resources.Load( "items/lock" ), this.transform.position + new Vector3( -0.2f, 6, 0 ), new Quaternion( 0, 180, 0, 0 ) );
		}
		else
		{
			// The first time an unlocked level above index 11 is seen, the waypoint unlock
			// sequence plays once. The PlayerPrefs key "isUnlocked" plus the index records that it
			// has run.
			if( PlayerPrefs.GetInt( "isUnlocked" + level ) == 0 && level > 11 )
			{
				print( "its the first time" );
				WayPointLock wayPointLockScript = (WayPointLock)GameObject.Find( "waypointContainer" ).GetComponent( typeof( WayPointLock ) );
				StartCoroutine( wayPointLockScript.bonusLevelLock( this.gameObject.transform.position ) );
				PlayerPrefs.SetInt( "isUnlocked" + level, 1 );
			}
			levelLight.intensity = 8;
		}
		if( ( levelLoader.GetLastLevel() + 1 ) == level )
		{
			Instantiate( Resources.Load( "items/arrow" ), this.transform.position + new Vector3( 0, 12, -1 ), Quaternion.identity );
		}
		if( unlocked )
		{
			return;
		}
		// Each unmet requirement adds its own line, so several requirements are listed together.
		// The first one starts from the empty field.
		if( unlockLevel != 0 )
		{
			unlockText = ( ( lang != 0 ) ? ( "COMPLETE LEVEL " + unlockLevel + " TO UNLOCK!\n" ) : ( "BEENDE LEVEL " + unlockLevel + " \nZUM FREISPIELEN!\n" ) );
		}
		if( unlockPoints != 0 )
		{
			unlockText = ( ( lang != 0 ) ? ( unlockText + "FIND " + unlockPoints + " EDELWEISS\nTO UNLOCK!\n" ) : ( unlockText + "FINDE " + unlockPoints + " EDELWEISS\nZUM FREISPIELEN!\n" ) );
		}
		if( unlockTime != 0 )
		{
			unlockText = ( ( lang != 0 ) ? ( unlockText + "COMPLETE " + unlockTime + " LEVELS IN\nEXPERT TIME!\n" ) : ( unlockText + "BEENDE " + unlockTime + " LEVELS IN\nEXPERTENZEIT!\n" ) );
		}
		if( unlockApple != 0 )
		{
			unlockText = ( ( lang != 0 ) ? ( unlockText + "FIND " + unlockApple + " APPLES\nTO UNLOCK!" ) : ( unlockText + "FINDE " + unlockApple + " ÄPFEL\nZUM FREISPIELEN!" ) );
		}
		// The index-7 game lock replaces any text built above.
		if( ( level == 7 ) && !LevelLoader.unlockGame )
		{
			unlockText = ( ( lang != 0 ) ? ( "UNLOCK THE GAME!\n" ) : ( "SCHALTE DAS SPIEL \n FREI \n" ) );
		}
	}
	public virtual void Select()
	{
		levelLoader.Select( level, unlocked, unlockText );
	}
}
