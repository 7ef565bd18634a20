using UnityEngine;
using System;
using LitJson;


public class Menu : MonoBehaviour {
//Параметры для совместимости с PHP-нативным классом create_settings. 
//Используется разным кодом и действиями в меню игры
//Установлены на случай работы игры в сети с обновлением параметров с сервера
	public static bool gameMode = false; //Если true - игра идет, false - в паузе, что равносильно состоянию вызова меню.
	public static int userID = 0; //Уникальный идентификатор пользователя. Используется в сетевом режиме.
	public static int userlevel = 0; //Текущий сетевой уровень пользователя.
	public static int usermaxlevel = 0; //Максимально достигнутый сетевой уровень пользователя.
	public static int userlang = 0; //Язык выбранный пользователем для отображения текста. 0-Английский, 1-Русский
	/// <summary>
	/// Any userlang other than 1 falls back to English.
	/// </summary>
	public string translate(string eng, string rus){ //Функция, которая возвращает текст в зависинмости от выбранного языка на входе рус и англ значения
		if (userlang == 1){
			return rus;
		}else{
			return eng;
		}
	}
	public static int userlife = 0; //Параметр для совместимости с PHP-нативным классом create_settings. Текущая (неиспользуемая) жизнь пользователя.
	public static int userjoy = 0; //Тип системы управления
	public static int userscr_width = 0; //Для определения изменения окна экрана, служебная переменная
	public static int userscr_height = 0; //Для определения изменения окна экрана, служебная переменная
	public static string username = String.Empty; //Параметр для совместимости с PHP-нативным классом create_settings. Имя пользователя
	public static string strplus = String.Empty;
//Параметры для совместимости с PHP-нативным классом create_settings. ОКОНЧАНИЕ

	//Объявление служебных и расчетных переменных для более корректной адаптивности игры к разным разрешениям экранов и устройств
	public static int joy_maxtol = 120; //Расчетная переменная, ВычислЯется из разрешения экрана
	public static int joy_tol = 120; //Расчетная переменная, ВычислЯется из DPI и разрешения экрана
	public static int joy_pus = 5; //Расчнтный размер расстояния между значениями расстояния между джойстиками (если рисуем их по умолчанию одного вида)
	public static int joyOtstup = 10; //Расчнтный размер отступа до правого и нижнего края
	public static int btn_width = 300; //Ширина кнопки. Вычисляется расчетно
	public static int btn_height = 50; //Высота кнопки. Вычисляется расчетно
	public static int btn_pus = 10; //Расчетное расстояние между кнопками в зависимости от разрешения устройства
	//Объявление служебных и расчетных переменных для более корректной адаптивности игры к разным разрешениям экранов и устройств КОНЕЦ

	//Объявления переменных для пользовательских элементов оформления
	public GUIStyle levelStyle = new GUIStyle(); //Пользовательский формат текста для вывода LVL
	public GUIStyle buttonStyle = new GUIStyle(); //Пользовательский формат текста для кнопок
	public GUISkin customSkin; //Пользовательский skin со всеми элементами управления
	public int centerX; //Координата X центра рисунка рабочего поля
	public int centerY; //Координата Y центра рисунка рабочего поля
	//Объявления позиций для PAD кнопок при управлении клавиатурой
	public Transform lJoj; //элемент для управления джойстиком слева
	public Transform rJoj; //элемент для управления джойстиком справа

	public int joyX;
	public int joyY;
	public Texture tx_up; 
	public Texture tx_down;
	public Texture tx_right;
	public Texture tx_left;
	public Rect joy_up; //Расчетная позиция кнопки вверх клавиатуры. Рассчитывается автоматически от joyX, joyY, joy_tol,joy_pus
	public Rect joy_down; //Расчетная позиция кнопки вниз клавиатуры. Рассчитывается автоматически от joyX, joyY, joy_tol, joy_pus
	public Rect joy_right; //Расчетная позиция кнопки вправо клавиатуры. Рассчитывается автоматически от joyX, joyY, joy_tol, joy_pus
	public Rect joy_left; //Расчетная позиция кнопки влево клавиатуры. Рассчитывается автоматически от joyX, joyY, joy_tol, joy_pus
	//Объявления позиций для PAD кнопок при управлении клавиатурой КОНЕЦ
	//Объявления переменных для пользовательских элементов оформления КОНЕЦ

	//переменные управления, при выборе управления
	public static string menuMode = "main"; //Текущий режим меню
	public int tmplvl = 0; //Значение с кнопок выбора уровней, сохраняется временно до нажатия на кнопку
	public static int keyforward = 0; //Значение ПАД-кнопок для движения вперед
	public static int keyright = 0; //Значение ПАД-кнопок для движения вправо
	public int tmpint = 0; //Временная переменная проверки необходимости записи в PlayerPref значения с ползунков выбора переменных для joyX, joyY или joy_tol
	public static int joySettmp = 0; //Счетчик расчета позиции джойстиков при ресайзе при 0
	public int tmpoptions = 0; //Временная переменная - памятка выбора параметра в меню выбора userjoy и userlang
	//переменные управления КОНЕЦ

	//Функции работы игрового процесса в соответствии с текущим размером рабочей области
	public float insm(float sm){ //Перевод sm в пиксели в соответствии с dpi устройства
		// Some devices report dpi as 0; then a fixed 60 pixels per unit is used. Otherwise sm is
		// treated as centimetres: 1 at 160 dpi gives round(10*160/25.4) = 63 px.
		if (Screen.dpi <= 0) {
			return sm * 60;
		}else{
			return Mathf.Round(sm * 10 * Screen.dpi / 25.4f);
		}
	}

	/// <summary>
	/// Returns the top Y of button num (1-based) in a column of cnt buttons centred on centerY, and
	/// as a side effect recomputes the shared btn_width, btn_height and btn_pus used by every
	/// button drawn after it.
	/// </summary>
	public float YPlace (int num, int cnt){ //Функция для расчета позиции кнопки, по которой будет выводиться центр кнопки (без привязки к размерам устройства и его расчетному разрешению
		btn_width = (int)insm(5);
		btn_height = (int)insm(0.8f);
		btn_pus = (int)Mathf.Round(btn_height/10);
		if (btn_width > Screen.width) btn_width = Screen.width;
		// Shrinks buttons so cnt of them fit into the screen minus 90 px reserved at the top; for
		// example with a 600 px screen and 8 buttons of 60+6 px, height becomes round(510/8 - 6) =
		// 57.
		if (cnt*(btn_height + btn_pus)>Screen.height - 90) btn_height = (int)Mathf.Round((Screen.height-90)/cnt - btn_pus);
		btn_pus = (int)Mathf.Round(btn_height/10);
		// Minimum of 20 px keeps buttons tappable even if they then overflow a very short screen.
		if (btn_height < 20) btn_height = 20;
		if (btn_pus < 1) btn_pus = 1;
		return centerY + Mathf.Round(Mathf.Round((btn_height+btn_pus)*(num - 1)) - 0.5f*Mathf.Round((btn_height*cnt + btn_pus*(cnt-1))));
	}
	/// <summary>
	/// Recomputes centre and pad geometry for the current screen and counts calls in joySettmp so
	/// Update keeps calling it for a settle period.
	/// </summary>
	public void joySettings(){ //Функция для определения позиции джойстиков в случае работа устройства на PAD джойстиках
		centerX = (int)Mathf.Round(Screen.width/2);
		// Shifted down 45 px to leave room for the level label at the top.
		centerY = (int)Mathf.Round(Screen.height/2) + 45;
		if (Screen.width > Screen.height) joyOtstup = (int)Mathf.Round(Screen.height/30); else joyOtstup = (int)Mathf.Round(Screen.width/30);
		// joyX and joyY use joy_tol before it is reloaded just below, so they reflect the previous
		// value until the next call.
		joyX = (int)Mathf.Round(Screen.width - joyOtstup - 1.5f*joy_tol - joy_pus);
		joyY = (int)Mathf.Round(Screen.height - joyOtstup - 1.5f*joy_tol - joy_pus);
		// A stored 0 means "no custom size": the default is a sixth of the shorter side, kept
		// within 60 to 100 px.
		joy_tol = PlayerPrefs.GetInt("joy_tol",0);
		if (joy_tol == 0){
			if (Screen.width > Screen.height) joy_tol = (int)Mathf.Round(Screen.height/6); else joy_tol = (int)Mathf.Round(Screen.width/6);
			if (joy_tol < 60) joy_tol = 60;
			if (joy_tol > 100) joy_tol = 100;
		}
		joySettmp = joySettmp + 1;
	}
//Функции работы игрового процесса в соответствии с текущим размером рабочей области КОНЕЦ

	void Start(){ //Действия в самом начале игрового процесса
		// Clears the shared static lift state, which otherwise survives a scene reload mid-trip.
		CylTrigger.motor = false;
		CylTrigger.toup = true;
		CylTrigger.waitact = true;
		CylTrigger.indicator = 0;
		// Largest arrow size the slider allows: three arrows plus gaps must fit the shorter side;
		// never below 60.
		if (Screen.width > Screen.height) joy_maxtol = (int)Mathf.Round((Screen.height-2*joyOtstup-2*joy_pus)/3); else joy_maxtol = (int)Mathf.Round((Screen.width-2*joyOtstup-2*joy_pus)/3);
		if (joy_maxtol < 60) joy_maxtol = 60;
	}

	void Awake () {//Действия не в самом начале процесса игры, первые действия перед игрой
		userlevel = PlayerPrefs.GetInt("Level",0);
		userlang = PlayerPrefs.GetInt("Lang",0);
		// Redirects to the saved level when another scene loaded; the scene switch happens later,
		// so the rest of Awake still runs here.
		if (Application.loadedLevel != userlevel) Application.LoadLevel(userlevel);
		// Keeps MAXLevel at least as high as the saved level.
		if (PlayerPrefs.GetInt("MAXLevel",0) < userlevel) PlayerPrefs.SetInt("MAXLevel",userlevel);
		userlevel = PlayerPrefs.GetInt("Level",0);
		usermaxlevel = PlayerPrefs.GetInt("MAXLevel",0);
		lJoj = GameObject.Find("LeftJoystick").transform;
		rJoj = GameObject.Find("RightJoystick").transform;
		userjoy = PlayerPrefs.GetInt("joytype",0);
		joySettings();
	}
	/// <summary>
	/// Parses a JSON reply with ID, name, level and life; any missing key or bad number is ignored,
	/// leaving the fields assigned so far changed and the rest untouched.
	/// </summary>
	public void userlogin(string jsonString) { //функция для анализа полученных с сервера данных.
		try {
			JsonData j = JsonMapper.ToObject(jsonString);
			userID = int.Parse(j["ID"].ToString ());
			username = j["name"].ToString();
			userlevel = int.Parse(j["level"].ToString ());
			userlife = int.Parse(j["life"].ToString ());
		} catch (Exception) {}
	}

	void Update () { //функция обновления переменных при каждом проходе цикла, если они изменяются.
		// Once a size change is seen, layout is recomputed every frame for about 30 frames before
		// the new size is stored, since the reported size can lag behind a resize.
		if ((userscr_width != Screen.width) || (userscr_height != Screen.height) || (joySettmp > 0)){ //Низкопроизводительная конструкция. Вычисляется при ресайзе rabotoi
			joySettings(); //вычисление позиции джойстиков
			if (joySettmp > 30){ //для корректного считывания ресайза после изменения разрешения устройства - задержка при ресайзе 30 циклов, чтобы дождаться корректного определения окна устройства
				joySettmp = 0;
				userscr_width = Screen.width;
				userscr_height = Screen.height;
			}
		}
		if (gameMode){// Логика игры - удаляем все джойстики, если игра идет
			// timeScale 0 freezes physics and WaitForSeconds timers while the menu is open.
			Time.timeScale = 1;
			// Joysticks are hidden by moving them to x = 100, off the visible area; userjoy 1
			// shows only the left one, 2 shows both.
			if ((userjoy == 0)&&(lJoj != null)) {lJoj.position = new Vector3(100, lJoj.position.y, lJoj.position.z); rJoj.position = new Vector3(100, rJoj.position.y, rJoj.position.z);}
			if ((userjoy == 1)&&(lJoj != null)) {lJoj.position = new Vector3(0, lJoj.position.y, lJoj.position.z); rJoj.position = new Vector3(100, rJoj.position.y, rJoj.position.z);}
			if ((userjoy == 2)&&(lJoj != null)) {lJoj.position = new Vector3(0, lJoj.position.y, lJoj.position.z); rJoj.position = new Vector3(0, rJoj.position.y, rJoj.position.z);}
			if ((userjoy == 3)&&(lJoj != null)) {lJoj.position = new Vector3(100, lJoj.position.y, lJoj.position.z); rJoj.position = new Vector3(100, rJoj.position.y, rJoj.position.z);}
			} else { //прячем джойстики, если пауза или идет меню
				Time.timeScale = 0;
				if(lJoj != null) {lJoj.position = new Vector3(100, lJoj.position.y, lJoj.position.z); rJoj.position = new Vector3(100, rJoj.position.y, rJoj.position.z);}
			}
		if (Input.GetKeyDown(KeyCode.Escape)) gameMode = false; //Если нажать Esc - включаем меню игры (только в Unity требуется)
		}
	void OnGUI () {
		levelStyle.fontSize = 18;
		levelStyle.fontStyle = FontStyle.Bold;
		levelStyle.normal.textColor = Color.white;

		// Scene indices start at 0, so the label shows index + 1.
		GUI.Label(new Rect(10, 95, btn_width, btn_height),translate("Level: ","Уровень: ") + (Application.loadedLevel + 1), levelStyle);
		GUI.skin = customSkin;
		if (menuMode == "joysettings") { //Пункт меню - настройки джойстиков для player-а
			if (GUI.Button(new Rect(centerX - Mathf.Round(btn_width/2), YPlace(1, 6), btn_width, btn_height), translate("Back","Назад"))) {
				// gameMode stays true on this screen so OnGUI draws the arrows live as the size is
				// changed; Back must clear it.
				gameMode = false;
				menuMode = "options";
			}
			levelStyle.fontSize = 18;
			GUI.Box(new Rect(centerX - Mathf.Round(btn_width/2), YPlace(2, 6),btn_width,btn_height), translate("Size:","Размер стрелок:"));
			tmpint = joy_tol;
			// Slider range runs from 40 up to joy_maxtol; the float is truncated to whole pixels.
			joy_tol = (int)GUI.HorizontalSlider(
				new Rect(centerX - Mathf.Round(btn_width/2) + 10, YPlace(2, 6) + Mathf.Round(btn_height/2),
				btn_width - 20, Mathf.Round(btn_height/2)),
				joy_tol, 40.0F, joy_maxtol);
			if (GUI.Button(new Rect(centerX - Mathf.Round(btn_width/2), YPlace(3, 6), btn_width, btn_height), translate("Reset Arrows","Сбросить настройки"))) { //Расчет по умочанию значений, для размещения джойстиков
				PlayerPrefs.SetInt("joy_tol", 0);
				if (Screen.width > Screen.height) joy_tol = (int)Mathf.Round(Screen.height/6); else joy_tol = (int)Mathf.Round(Screen.width/6);
				if (joy_tol < 60) joy_tol = 60;
				if (joy_tol > 100) joy_tol = 100;
				joyX = (int)Mathf.Round(Screen.width - joyOtstup - 1.5f*joy_tol - joy_pus);
				joyY = (int)Mathf.Round(Screen.height - joyOtstup - 1.5f*joy_tol - joy_pus);
			}
			// Saves and re-lays the pad only when the slider value actually changed, to avoid
			// writing PlayerPrefs every GUI event.
			if (tmpint != joy_tol){ // вычисление перетаскивания слайдеров
				PlayerPrefs.SetInt("joy_tol", joy_tol);
				tmpint = joy_tol;
				joyX = (int)Mathf.Round(Screen.width - joyOtstup - 1.5f*joy_tol - joy_pus);
				joyY = (int)Mathf.Round(Screen.height - joyOtstup - 1.5f*joy_tol - joy_pus);
			}
		}

		if (gameMode){ //Рисуем и считываем значения с pad кнопок, когда игра активна и нет меню
			// Reset each GUI pass so a released arrow stops the ball; a later touch in the same
			// pass can override an earlier one.
			keyforward = 0;
			keyright = 0;
			if (BallController.isAndroidMode) { //На он-скрин считываем с джойстиков значения, только если запущена игра на устройстве, а не в Editor
				if (userjoy < 2){ //Меняем позиции ПАД кнопок, если пользователь выбрал их в настройке схемы управления
					// Four squares of side joy_tol in a cross around (joyX, joyY), separated by
					// joy_pus.
					joy_up = new Rect(Mathf.Round(joyX - 0.5f*joy_tol),Mathf.Round(joyY - 1.5f*joy_tol-joy_pus),joy_tol,joy_tol);
					joy_down = new Rect(Mathf.Round(joyX - 0.5f*joy_tol),Mathf.Round(joyY + 0.5f*joy_tol+joy_pus),joy_tol,joy_tol);
					joy_left = new Rect(Mathf.Round(joyX - 1.5f*joy_tol-joy_pus),Mathf.Round(joyY - 0.5f*joy_tol),joy_tol,joy_tol);
					joy_right = new Rect(Mathf.Round(joyX + 0.5f*joy_tol+joy_pus),Mathf.Round(joyY - 0.5f*joy_tol),joy_tol,joy_tol);

					GUI.DrawTexture(joy_up, tx_up);
					GUI.DrawTexture(joy_down, tx_down);
					GUI.DrawTexture(joy_right, tx_right);
					GUI.DrawTexture(joy_left, tx_left);


					for (int i = 0; i < Input.touchCount; ++i) {
						Touch touch = Input.GetTouch(i);
						
						// Touch Y counts from the bottom, GUI Y from the top, so Y is flipped
						// before comparing with GUI rects.
						Vector2 guiPos = new Vector2(touch.position.x,
							Screen.height - touch.position.y);
						
						// The whole 3x3 pad area counts as the arrow block; a touch in a corner or
						// the centre hits no arrow but still does not turn the camera.
						if ((touch.position.x > joyX - 1.5f*joy_tol-joy_pus)&&(touch.position.x < joyX + 1.5f*joy_tol+joy_pus)&&(Screen.height - touch.position.y > joyY - 1.5f*joy_tol-joy_pus)&&(Screen.height - touch.position.y < joyY + 1.5f*joy_tol+joy_pus)) { //после того, как все определили - проверяем где нажали и присваиваем значения своего рода пад-кнопок для клавиатуры
							if (joy_up.Contains(guiPos)) keyforward = 1; //Нажали вперед
							if (joy_down.Contains(guiPos)) keyforward = - 1; //Назад
							if (joy_right.Contains(guiPos)) keyright = 1; //Вправо
							if (joy_left.Contains(guiPos)) keyright = -1; //Влево
						}else{
							if (userjoy == 0){ //Но если телодвижения сделаны за пределами блока стрелок и выбран этот режим, то вращаем камеру
								// 0.15 degrees of camera turn per pixel of finger movement.
								BallController.x += touch.deltaPosition.x * 0.15f;
								BallController.y -= touch.deltaPosition.y * 0.15f;
							}
						}
					}
				}
				if (userjoy == 3){ //Считывание показаний вращения камеры в режиме g-sensor
					for (int i = 0; i < Input.touchCount; ++i) {
						Touch touch = Input.GetTouch(i);
						BallController.x += touch.deltaPosition.x * 0.15f;
						BallController.y -= touch.deltaPosition.y * 0.15f;
					}
				}
			}
		}else{ 
			levelStyle.fontSize = 14;
			levelStyle.normal.textColor = Color.white;
			GUI.Label(new Rect(10, Screen.height - 40, 200, 50), translate("[BETA: Levels will be more! Stay tuned!]","[BETA: Уровней будет больше! Следите за обновлениями!]"), levelStyle);
			GUI.Label(new Rect(10, Screen.height - 20, 200, 50), translate("We look forward to your suggestions for the development of game on our site.","Ждем Ваших предложений по развитию игры на нашем сайте."), levelStyle);
			if (menuMode == "main"){
				if (GUI.Button(new Rect(centerX - Mathf.Round(btn_width/2), YPlace(1, 6), btn_width, btn_height), translate("Start Game","Старт игры"))){
					// Always restarts from scene 0, unlike Resume or the level list.
					PlayerPrefs.SetInt("Level",0);
					Application.LoadLevel(0);
					gameMode = true;
				}
				if (GUI.Button(new Rect(centerX - Mathf.Round(btn_width/2), YPlace(2, 6), btn_width, btn_height), translate("Resume Game","Продолжить игру"))) gameMode = true;
				if (GUI.Button(new Rect(centerX - Mathf.Round(btn_width/2), YPlace(3, 6), btn_width, btn_height), translate("Levels","Уровни"))) menuMode = "levels";
				if (GUI.Button(new Rect(centerX - Mathf.Round(btn_width/2), YPlace(4, 6), btn_width, btn_height), translate("Options","Настройки"))) menuMode = "options";
				if (GUI.Button(new Rect(centerX - Mathf.Round(btn_width/2), YPlace(5, 6), btn_width, btn_height), translate("Website","Сайт игры"))) Application.OpenURL("http://game.example/");
				if (GUI.Button(new Rect(centerX - Mathf.Round(btn_width/2), YPlace(6, 6), btn_width, btn_height), translate("Exit","Выход"))) Application.Quit();
			}
			if (menuMode == "levels"){
				if (GUI.Button(new Rect(centerX - Mathf.Round(btn_width/2), YPlace(1, 7), btn_width, btn_height), translate("Back","Назад"))) menuMode = "main";
				for (int j=1; j<7; j++){
					for (int i=0; i<5; i++ ) {
						// Row j shows levels j*5 down to j*5-4 from left to right offset by i;
						// rows 1 to 6 cover levels 1 to 30.
						tmplvl = j*5-i;
						// Levels up to one past the highest reached are unlocked; button numbers
						// are 1-based, scene indices 0-based.
						if (tmplvl <= usermaxlevel + 1) if (GUI.Button(new Rect(centerX - Mathf.Round(btn_width/5)*i + Mathf.Round(btn_width*0.3f) , YPlace(j+1, 7), Mathf.Round(btn_width/5), btn_height), tmplvl + "")){
							userlevel = tmplvl - 1;
							PlayerPrefs.SetInt("Level",userlevel);
							Application.LoadLevel(userlevel);
						}

					}
				}
			}
			
			if (menuMode == "options"){
				if (GUI.Button(new Rect(centerX - Mathf.Round(btn_width/2), YPlace(1, 8), btn_width, btn_height), translate("Back","Назад"))) menuMode = "main";
				string[] OptionLabels = new string[] { translate("Arrows and Camera (touch)","Стрелки и Камера (touch)"), translate("Arrows and Camera (joy)","Стрелки и Камера (джойстик)"), translate("Old joystick","Старый джойстик"), translate("G-Sensor (Test version)","G-сенсор (Тестовая версия)") }; //настройка схемы управления
				tmpoptions = userjoy;
				// The index order here defines userjoy: 0 touch camera, 1 joystick camera, 2 old
				// joystick, 3 tilt.
				userjoy = GUI.SelectionGrid(new Rect(centerX - Mathf.Round(btn_width/2), YPlace(2, 8), btn_width, 4*btn_height), userjoy, OptionLabels, 1);
				if (userjoy != tmpoptions){
					PlayerPrefs.SetInt("joytype",userjoy);
					tmpoptions = userjoy;
				}//настройка схемы управления конец
				string[] LangLabels = new string[] { "English", "Русский" }; //настройка языка интерфейса
				tmpoptions = userlang;
				userlang = GUI.SelectionGrid(new Rect(centerX - Mathf.Round(btn_width/2), YPlace(6, 8), btn_width, 2*btn_height), userlang, LangLabels, 1);
				if (userlang != tmpoptions){
					PlayerPrefs.SetInt("Lang",userlang);
					tmpoptions = userjoy;
				} //настройка языка интерфейса конец
				// Arrow settings exist only for schemes that draw the arrow pad, userjoy 0 and 1.
				if ((userjoy < 2)&&(GUI.Button(new Rect(centerX - Mathf.Round(btn_width/2), YPlace(8, 8), btn_width, btn_height), translate("Arrows Settings","Настроить стрелки")))){
					menuMode = "joysettings";
					gameMode = true;
				}
			}
		}
	}
}
