/*
 * Runs one shooting level. On Awake it reads levelCurrent from PlayerPrefs to activate that
 * level's people, set the wind and rotation flags and show the mission text; on Start it loads
 * money and the chosen bow and rolls the wind. When a hit is flagged through HitThisSheet, Update
 * waits half a second, refreshes the score, resets the camera and compares currentBottle with the
 * level's target, calling GameManager.Win through WinScreen once the target is met. A flagged
 * isMan ends the level with a loss after one second. Each frame it also spins the skybox by the
 * wind speed and shows the money and wind texts.
 */
using UnityEngine;
using UnityEngine.UI;

public class GeneralScript : MonoBehaviour
{

private static GeneralScript _instance;



	//точка
	public GameObject Point;

	//баллы
	public Text Points;

	//таймер для баллов
	public float pointsTimer;

	//лук
	public Animator BowAnim;

	//луковник или нет
	public bool ArrowTurn;

	//инфо о стреле
	public GameObject ShootPrefab;

	//пиф паф
	public int HitPoint;

	//съеденные стрелы
	public Text ArrowHave;

	//кол-во баллов
	public Text ShootPoint;

	//есть ли ветер
	public bool WindHave;

	//сила ветра
	public float WindSpeed;

	//мин и макс
	public float WindSpeedMin;
	public float WindSpeedMax;

	//текст скорости ветра
	public Text WindSpeedText;

	//inspector
	public Material SkyThis;

	//скорость ветра для текста
	float WindSpeedForText;

	//Стрелка ветра
	public GameObject WindArrow;
	bool NoLose;


	//цели
	public GameObject[] Target;



	//попали или нет
	public bool HitThisSheet;

	//менеджер
	GameManager GM;



	//миссия
	public Text MissionText;
	public Text MissionText1;
	public Text MissionText2;
	public Text MissionWinText1;
	public Text MissionWinText2;
	//таймер на вылет стрелы
	public float ShootTimer;
	//натянут или нет
	public bool Natyag;

	//луки
	public Animator[] BowAnimM;

	public GameObject Camera1;
	public GameObject Camera2;


	// количество разбитых сосудов
	public int currentBottle;

	public GameObject particle;
	public bool isMan;
	public float timer;
	public bool isCameraArrow;
/// <summary>
/// Returns the scene's GeneralScript, searching for it on first access and creating a new
/// GameObject with the component when none is found. A destroyed Unity object compares equal to
/// null, so after a scene reload the next access searches again.
/// </summary>
public static GeneralScript Instance
	{
		get
		{
			// если _instance не установлен, то ищем его
			if (_instance == null)
			{
				_instance = FindObjectOfType<GeneralScript>();

				if (_instance == null)
				{
					// если его так и не нашли, то создаем его
					GameObject go = new GameObject("GeneralScript");
					_instance = go.AddComponent<GeneralScript>();
				}
			}

			// возвращаем найденный или созданный экземпляр
			return _instance;
		}
	}
	public GameObject[] bottles;

	public GameObject[] peoples;
	public GameObject[] bows;

	public int countPeoples;
	public int countBottles;
	int id;
	int idBow;

	public int currentBottles;
	void Awake()
	{
		pointsTimer = 0.5f;
		// Requires an object named CanvasGame with a GameManager; Update later calls GM.Lose.
		GM = GameObject.Find("CanvasGame").GetComponent<GameManager>();
		// MissionStart runs in Awake so that WindHave is already set when Start decides whether to
		// roll the wind.
		MissionStart();
		ShootTimer = 10;
	}
	//грузим все
	void Start()
	{
		// Money comes from the YourMoney key, which Shop also writes; Save writes it back.
		Money = PlayerPrefs.GetInt("YourMoney");
		idBow = PlayerPrefs.GetInt("idBow");

		// Only the bow stored under idBow stays active, and its Animator becomes BowAnim.
		foreach (var bow in bows)
		{
			bow.SetActive(false);
		}
		// idBow must be a valid index into both bows and BowAnimM, or this throws.
		bows[idBow].SetActive(true);
		BowAnim = BowAnimM[idBow];
		Debug.Log("COUNT" + idBow);

		SkyThis = RenderSettings.skybox;
		// A speed of 0 freezes the bow animation until other code changes the speed.
		BowAnim.speed = 0;
		if (WindHave == true)
		{
			WindSpeedText.enabled = true;
			WindArrow.SetActive(true);
			// The sign of WindSpeed sets the direction. For example, -0.035 shows 3.5 and turns
			// the arrow to 270 degrees, while zero or a positive speed turns it to 90.
			WindSpeed = Random.Range(WindSpeedMin, WindSpeedMax);

			WindSpeedForText = WindSpeed * 100;
			if (WindSpeedForText < 0)
			{
				WindSpeedForText = WindSpeedForText * -1;
			}

			if (WindSpeed < 0)
			{
				WindArrow.transform.eulerAngles = new Vector3(0, 0, 270);
			}
			else
			{
				WindArrow.transform.eulerAngles = new Vector3(0, 0, 90);
			}
		}

	}
	public bool isRotate;
	public void MissionStart()
	{
		// Levels 13 and up set isRotate; lower levels clear it.
		if (PlayerPrefs.GetInt("levelCurrent") >= 13)
		{
			isRotate = true;
		}
		else
		{
			isRotate = false;
		}


		// People shown by level: levels 2 and below show one, 3 to 8 and 14 to 15 show two, 9 to
		// 11 show eight, 12 and 18 upward show fifteen, 13 shows one, 16 shows three and 17 shows
		// ten. For the largest cases, peoples needs at least 15 entries.
		if (PlayerPrefs.GetInt("levelCurrent") <= 2)
		{
			peoples[0].SetActive(true);
		}
		if (PlayerPrefs.GetInt("levelCurrent") >= 3 && PlayerPrefs.GetInt("levelCurrent") <= 5)
		{
			for (int i = 0; i <= 1; i++)
			{
				peoples[i].SetActive(true);
			}
			// Wind is switched on only for levels 3 to 5 and 7 to 8; level 6 has the same two
			// people but no wind.
			WindHave = true;
		}

		if (PlayerPrefs.GetInt("levelCurrent") == 6)
		{
			for (int i = 0; i <= 1; i++)
			{
				peoples[i].SetActive(true);
			}
		}

		if (PlayerPrefs.GetInt("levelCurrent") >= 7 && PlayerPrefs.GetInt("levelCurrent") <= 8)
		{
			for (int i = 0; i <= 1; i++)
			{
				peoples[i].SetActive(true);
			}
			WindHave = true;
		}

		if (PlayerPrefs.GetInt("levelCurrent") >= 9 && PlayerPrefs.GetInt("levelCurrent") <= 11)
		{
			for (int i = 0; i <= 7; i++)
			{
				peoples[i].SetActive(true);
			}
		}

		if (PlayerPrefs.GetInt("levelCurrent") == 12)
		{
			for (int i = 0; i <= 14; i++)
			{
				peoples[i].SetActive(true);
			}
		}

		if (PlayerPrefs.GetInt("levelCurrent") == 13)
		{
			peoples[0].SetActive(true);
		}

		if (PlayerPrefs.GetInt("levelCurrent") == 14)
		{
			for (int i = 0; i <= 1; i++)
			{
				peoples[i].SetActive(true);
			}
		}

		if (PlayerPrefs.GetInt("levelCurrent") == 15)
		{
			for (int i = 0; i <= 1; i++)
			{
				peoples[i].SetActive(true);
			}
		}

		if (PlayerPrefs.GetInt("levelCurrent") == 16)
		{
			for (int i = 0; i <= 2; i++)
			{
				peoples[i].SetActive(true);
			}
		}

		if (PlayerPrefs.GetInt("levelCurrent") == 17)
		{
			for (int i = 0; i <= 9; i++)
			{
				peoples[i].SetActive(true);
			}
		}

		if (PlayerPrefs.GetInt("levelCurrent") >= 18)
		{
			for (int i = 0; i <= 14; i++)
			{
				peoples[i].SetActive(true);
			}
		}

		//COMPANY
		if (PlayerPrefs.GetInt("levelCurrent") == 1)
		{
			// Each level from 1 to 21 gets a text whose count equals the currentBottle threshold
			// checked in Update. Any other levelCurrent leaves MissionText as it is in the scene.
			MissionText.text = "Knock off 1 bottle";
		}
		if (PlayerPrefs.GetInt("levelCurrent") == 2 || PlayerPrefs.GetInt("levelCurrent") == 3)
		{
			MissionText.text = "Knock off 2 bottles";
		}
		if (PlayerPrefs.GetInt("levelCurrent") == 4)
		{
			MissionText.text = "Knock off 3 bottles";
		}
		if (PlayerPrefs.GetInt("levelCurrent") == 5)
		{
			MissionText.text = "Knock off 4 bottles";
		}
		if (PlayerPrefs.GetInt("levelCurrent") == 6)
		{
			MissionText.text = "Knock off 4 bottles";
		}
		if (PlayerPrefs.GetInt("levelCurrent") == 7)
		{
			MissionText.text = "Knock off 5 bottles";
		}
		if (PlayerPrefs.GetInt("levelCurrent") == 8)
		{
			MissionText.text = "Knock off 5 bottles";
		}
		if (PlayerPrefs.GetInt("levelCurrent") == 9)
		{
			MissionText.text = "Knock off 7 bottles";
		}
		if (PlayerPrefs.GetInt("levelCurrent") == 10)
		{
			MissionText.text = "Knock off 10 bottles";
		}
		if (PlayerPrefs.GetInt("levelCurrent") == 11)
		{
			MissionText.text = "Knock off 12 bottles";
		}
		if (PlayerPrefs.GetInt("levelCurrent") == 12)
		{
			MissionText.text = "Knock off 15 bottles";
		}

		//EMPIRE
		if (PlayerPrefs.GetInt("levelCurrent") == 13)
		{
			MissionText.text = "Knock off 1 bottle";
		}
		if (PlayerPrefs.GetInt("levelCurrent") == 14)
		{
			MissionText.text = "Knock off 2 bottle";
		}
		if (PlayerPrefs.GetInt("levelCurrent") == 15)
		{
			MissionText.text = "Knock off 3 bottle";
		}
		if (PlayerPrefs.GetInt("levelCurrent") == 16)
		{
			MissionText.text = "Knock off 5 bottle";
		}
		if (PlayerPrefs.GetInt("levelCurrent") == 17)
		{
			MissionText.text = "Knock off 10 bottle";
		}
		if (PlayerPrefs.GetInt("levelCurrent") == 18)
		{
			MissionText.text = "Knock off 15 bottle";
		}
		if (PlayerPrefs.GetInt("levelCurrent") == 19)
		{
			MissionText.text = "Knock off 20 bottle";
		}
		if (PlayerPrefs.GetInt("levelCurrent") == 20)
		{
			MissionText.text = "Knock off 25 bottle";
		}
		if (PlayerPrefs.GetInt("levelCurrent") == 21)
		{
			MissionText.text = "Knock off 30 bottle";
		}

	}

	/// <summary>
	/// Writes only Money; stars and level progress are written by GameManager.Win.
	/// </summary>
	public void Save()
	{
		PlayerPrefs.SetInt("YourMoney", Money);
	}

	public void WinScreen()
	{
		// Calls Win on the GameManager found under CanvasGame, which freezes time and shows the
		// win popup.
		GameObject.Find("CanvasGame").GetComponent<GameManager>().Win();
		NoLose = true;

	}






	void Update()
	{
		// Once isMan is set, timer counts scaled time and after one second calls Lose. It then
		// clears isMan and timer so that Lose fires only once.
		if(isMan)
		{
			timer += Time.deltaTime;
			if(timer >= 1)
			{
				GM.Lose();
				timer = 0;
				isMan = false;
			}
		}

		// A hit is processed after pointsTimer has run down 0.5 seconds of scaled time; the timer
		// is then reset to 0.5 for the next hit.
		if (HitThisSheet == true)
		{
			pointsTimer -= Time.deltaTime;

			if (pointsTimer <= 0)
			{
				// The bottle particle clone is found by name and destroyed once the delay ends.
				particle = GameObject.Find("ParticleBottle(Clone)");
				HitThisSheet = false;
				pointsTimer = 0.5f;
				Points.text = currentBottle.ToString();
				Instantiate(Point);
				// Switches back to Camera1 unless a person was hit; in that case the cameras are
				// left as they are until the loss.
				if(isMan == false)
				{
					Camera1.SetActive(true);
					Camera2.SetActive(false);
				}

				isCameraArrow = false;
				Destroy(particle);
				// Targets: level 1 needs 1 bottle, 2 to 3 need 2, 4 needs 3, 5 to 6 need 4, 7 to 8
				// need 5, 9 needs 7, 10 needs 10, 11 needs 12, 12 needs 15, 13 needs 1, 14 needs
				// 2, 15 needs 3, 16 needs 5, 17 needs 10, 18 needs 15, 19 needs 20, 20 needs 25
				// and 21 needs 30. The level conditions never overlap, so at most one WinScreen
				// call happens per hit; on level 10, the ninth bottle only updates the score and
				// the tenth wins.
				if (PlayerPrefs.GetInt("levelCurrent") == 1 && currentBottle >= 1)
				{
					WinScreen();
				}
				if ((PlayerPrefs.GetInt("levelCurrent") >= 2 && PlayerPrefs.GetInt("levelCurrent") <= 3) && currentBottle >= 2)
				{
					WinScreen();
				}
				if (PlayerPrefs.GetInt("levelCurrent") == 4 && currentBottle >= 3)
				{
					WinScreen();
				}
				if ((PlayerPrefs.GetInt("levelCurrent") >= 5 && PlayerPrefs.GetInt("levelCurrent") <= 6) && currentBottle >= 4)
				{
					WinScreen();
				}
				if ((PlayerPrefs.GetInt("levelCurrent") >= 7 && PlayerPrefs.GetInt("levelCurrent") <= 8) && currentBottle >= 5)
				{
					WinScreen();
				}
				if (PlayerPrefs.GetInt("levelCurrent") == 9 && currentBottle >= 7)
				{
					WinScreen();
				}
				if (PlayerPrefs.GetInt("levelCurrent") == 10 && currentBottle >= 10)
				{
					WinScreen();
				}
				if (PlayerPrefs.GetInt("levelCurrent") == 11 && currentBottle >= 12)
				{
					WinScreen();
				}
				if (PlayerPrefs.GetInt("levelCurrent") == 12 && currentBottle >= 15)
				{
					WinScreen();
				}
				if (PlayerPrefs.GetInt("levelCurrent") == 13 && currentBottle >= 1)
				{
					WinScreen();
				}
				if (PlayerPrefs.GetInt("levelCurrent") == 14 && currentBottle >= 2)
				{
					WinScreen();
				}
				if (PlayerPrefs.GetInt("levelCurrent") == 15 && currentBottle >= 3)
				{
					WinScreen();
				}
				if (PlayerPrefs.GetInt("levelCurrent") == 16 && currentBottle >= 5)
				{
					WinScreen();
				}
				if (PlayerPrefs.GetInt("levelCurrent") == 17 && currentBottle >= 10)
				{
					WinScreen();
				}
				if (PlayerPrefs.GetInt("levelCurrent") == 18 && currentBottle >= 15)
				{
					WinScreen();
				}
				if (PlayerPrefs.GetInt("levelCurrent") == 19 && currentBottle >= 20)
				{
					WinScreen();
				}
				if (PlayerPrefs.GetInt("levelCurrent") == 20 && currentBottle >= 25)
				{
					WinScreen();
				}
				if (PlayerPrefs.GetInt("levelCurrent") == 21 && currentBottle >= 30)
				{
					WinScreen();
				}


			}
		}

		// In the custom format " 0 ", the spaces are literal and 0 is a digit placeholder, so 150
		// shows as " 150 ".
		ShootPoint.text = Money.ToString(" 0 ");
		WindSpeedText.text = WindSpeedForText.ToString("0.0");

		// skyRotation grows by WindSpeed times 100 per second, so a WindSpeed of -0.035 turns the
		// skybox 3.5 degrees per second the other way. Without wind, WindSpeed keeps its inspector
		// value. The result is written to the _Rotation property of the scene's skybox material.
		skyRotation += Time.deltaTime * (WindSpeed * 100);
		SkyThis.SetFloat("_Rotation", skyRotation);

		if (ArrowTurn)
		{
			BowAnim.Play(null);
		}

	}

	/// <summary>
	/// Coins loaded from YourMoney in Start and shown every frame in ShootPoint.
	/// </summary>
	public int Money;

	float skyRotation;

}
