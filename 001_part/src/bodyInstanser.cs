using UnityEngine;

// главный класс игры, тут происходит вся задумка игры 
public class bodyInstanser : MonoBehaviour{
	public float zadaniePercent; // задание на процент очистки
	public int zadanieTimeMin; // на сколько минут задание
	public int zadanieTimeSec; // на сколько секунд
	public int zadanieBodys; // количество телец
	
	//поля хранящие задания
	public static float zadanieP;
	public static int zadanieTm;
	public static int zadanieTs;
	public static int zadanieB;
	
	//можно ли спаунить тельца
	public static bool push;
	//стрелка компаса
	public Transform gyroArrow;
	public Transform[] body; // тела
	public Transform[] bodyIcons; // значок которые появляются в боковушке
	public Material[] materials; // материалы для тел
	public Material[] usedMaterials; // сгенерированные материалы
	public static int count = 0; // количество использованных тел
	public RaycastHit hit;
	public static Transform freshBody; // полседнее созданое тело
	public static Transform refreshBody; // заменить тело
	//будем ли мы менять иконку
	public static bool changeIcon = false;
	public Transform[] icons; // нывый значок
	public GameObject[] oldIcons; // старый значок
	public Transform[] iconsPos; // позиция значка
	public Material iconMat; // материал для текущей иконки
	
	//текст процентов
	public GameObject percentText;
	//можно щас будет бросать тело
	public static bool input;
	//текст процентов
	public static GameObject PText;
	public static float GPrealTime; // very important parameter 
	public static float GPcomplite;
	public static float GP;
	public static float freshPercent;
	
	//текст текста с задания
	public GameObject zadaniePercentText;
	public GameObject zadanieTimeText;
	public GameObject bodysText;
	public GameObject zadanieBodysText;
	//конструктор уровня
	public Vector2 gamePlace;
	
	public Transform icon;
	//кнопка паузы
	public GameObject pauseButton;
	//отметка при клике по занятому месту
	public Transform crest;
	//кнопка звука
	public GameObject soundButton;
	
	/// <summary>
	/// Statics outlive the scene, so every flag and counter is reset here or a reloaded stage would
	/// inherit the previous stage's count, push and progress.
	/// </summary>
	public virtual void Start(){
		//инициализируем поля с заданием
		zadanieP=zadaniePercent;
		zadanieTm=zadanieTimeMin;
		zadanieTs=zadanieTimeSec;
		zadanieB=zadanieBodys;
		
		//пишем его
		zadaniePercentText.GetComponent<TextMesh>().text="/ "+zadaniePercent+"%";
		zadanieBodysText.GetComponent<TextMesh>().text="/ "+zadanieBodys;
		zadanieTimeText.GetComponent<TextMesh>().text="/ "+zadanieTimeMin+":"+zadanieTimeSec;
		
		//ставим влаги в 0
		changeIcon=false;
		input=false;
		count=0;
		freshBody=null;
		push=false;
		icon=null;
		
		//ставим переменные
		PText=percentText;
		// GP is the field area used as the percent denominator, e.g. 10 x 8 gives 80.
		GP=gamePlace.x*gamePlace.y;
		GPcomplite=0;
		GPrealTime=0;
		freshPercent=0;
		//генерим и меняем иконку
		generateRandomMaterials();	
		iconChanger();
		
		if(PlayerPrefs.GetInt("sound")==0)
			soundButton.renderer.material.mainTextureOffset=new Vector2(0,0); //ставим музыку
		else
			soundButton.renderer.material.mainTextureOffset=new Vector2(0.5f,0);
	}
	
	//генерим материалы
	public virtual void generateRandomMaterials(){
		
		// Shuffles materials into usedMaterials by retrying a random slot until an empty one is
		// found; usedMaterials must be at least as long as materials and start empty, or the loop
		// never ends.
		for(var x=0;x<materials.Length;x+=1){
			var randValue=Random.Range(0,materials.Length);
			//можно ли записать материал в массив используемых материалов
			if(!usedMaterials[randValue]){
				//если можно записываем
				usedMaterials[randValue]=materials[x]; 
			}
			else{
				//если нет заново запускаем текущий цикл
				x-=1;
			}
		}
	}
	
	//апдейт класс
	public virtual void Update(){
		//если 1 процент телец закинут и 1 процент закинет время - фигня с округлениями
		if(Mathf.Round(GPcomplite * 1000)/10 + Mathf.Round(GPrealTime/GP * 1000)/10 - Mathf.Round(Mathf.Round(GPcomplite*1000)/10 + Mathf.Round(GPrealTime/GP*1000)/10) != 0){ //check # or #.0 in complite persent text
			//вывод процента
			percentText.GetComponent<TextMesh>().text=string.Empty+(Mathf.Round(GPcomplite*1000)/10+Mathf.Round(GPrealTime/GP*1000)/10);
		}
		else{
			//вывод процента
			percentText.GetComponent<TextMesh>().text=string.Empty+(Mathf.Round(GPcomplite*1000)/10+Mathf.Round(GPrealTime/GP*1000)/10)+".0";
		}
		//количество кружочков
		bodysText.GetComponent<TextMesh>().text=string.Empty+count;
		
		//если мы еще можем спаунить тельца
		if(count<body.Length){ //if we must destroy gameStage or body;
			//мышка2д
			var mp=Input.mousePosition;
			//мышка3д
			var mw=Camera.main.ScreenToWorldPoint(mp);
			//можно ли спаунить
			if(input){
			//если нажали мышку
			if(Input.GetMouseButtonDown(0)){
				//если ничего не задели
				if(!Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity)){
					//инициация тельца
					push=true;//можно ли спаунить 
					//ставим
					freshBody=(Transform)Instantiate(body[count],mw,Quaternion.identity);
					freshBody.eulerAngles=icons[0].eulerAngles;
					//записываем в функцию грани его материал
					verificationZone.instMat=usedMaterials[count];
					//контроль z 
					var Z=0;
					// Z is forced to 0 so every body sits on one plane regardless of the camera
					// depth of the click.
					var vec3=freshBody.position;
						vec3.z=Z;
					freshBody.position=vec3;
					//включаем его
					freshBody.active=true; // sets active
					//увеличиваем количество телец
					count+=1; // new body
				}
				else if(!pauseButton.collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity)){
					//если сзадеи экран его 
					var injecter=(Transform)Instantiate(crest,new Vector3(mw.x,mw.y,-11),Quaternion.identity);
					injecter.active=true;
				}
			}
			}
		}
		//если мышка не нажата
		if(Input.GetMouseButtonUp(0)){push=false;}//can we push body
		//если можно поменять иконку и нас не пихают телом
		if(changeIcon&&!push||count==body.Length&&changeIcon&&!push){
			changeIcon=false;
			iconChanger();
		}
		//а если тела закончились и мы не кидаем тело и процент не апнули
		if(count>=body.Length&&!push&&!(Mathf.Round((GPcomplite+GPrealTime/GP)*1000)/10>=zadaniePercent)){
			stageBraker.failedMenu=true;//показать менюшку фейла
			input=false;//заблочить управление
		}
		// The win check rounds to one decimal like the displayed text.
		if(Mathf.Round(GPcomplite*1000)/10>=zadaniePercent&&!push){
			input=false;
			stageBraker.winMenu=true;
		}
	}
	//класс меняет иконки
	public virtual void iconChanger(){
		// Walks slots from last to first, marking the current icons for timed destruction and
		// spawning icons for the next bodies starting at index count.
		for(var x=iconsPos.Length-1;x>=0;x+=-1){
			//если есть старое тело которое будет уничтожено
			if(icons[x]){((destroyer)icons[x].GetComponent(typeof(destroyer))).enabled=true;}
			//если мы еще можем ставить икону
			if(body.Length>count+x){
				var y=0;
				// Maps shape names to bodyIcons indices; an unknown name falls back to 0.
				if(body[count+x].name=="triangle"){
					y=0;
				}
				if(body[count+x].name=="rectangle"){
					y=1;
				}
				if(body[count+x].name=="square"){
					y=2;
				}
				if(body[count+x].name=="circle"){
					y=3;
				}
				if(body[count+x].name=="pentagon"){
					y=4;
				}
				if(body[count+x].name=="hexagon"){
					y=5;
				}
				//обвновляем икону
				icons[x]=(Transform)Instantiate(bodyIcons[y],iconsPos[x].position,Quaternion.identity);
				icons[x].gameObject.SetActive(true);
				//меняем самую последнюю иконку ибо эта последняя
				y=0;
				// Slot 0 is the next body to drop, so only it rotates and gets the highlight
				// material.
				if(x==0){
					//убираем разворт
					((reverser)icons[x].GetComponent(typeof(reverser))).enabled=false;
					//запускаем вращение
					((gyroRound)icons[x].GetComponent(typeof(gyroRound))).enabled=true;
					//меняем материал
					icons[x].renderer.material=iconMat;
				}
			}
		}
	}
}
