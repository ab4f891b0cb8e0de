/*
 * Fires particles from a chosen ParticleManager system on a repeating timer. It picks one of eight
 * emission patterns and passes this transform and the public tuning values to the matching Emit
 * call. The public setters let UI controls change the pattern, system number, timing and shape at
 * run time, with slider floats truncated to ints for counts and the system number.
 */
using UnityEngine;

public class exampleShot : MonoBehaviour
{
    //ツリー、プレイヤー等に付けて動かしてください

	//操作するParticleのnumber
	public int number = 0;

	//各shot方法
	public shotType type = shotType.OneShot;

	//角度、列数などの設定
	public int rows = 5;
	public int cols = 2;

	//色、大きさ、速度等の設定
	public Color color = Color.white;
	public float size = 0.5f;
	public float speed = 3f;
	public float lifeTime = 3f;
	public float figureSize = 1.0f;
	public float SizeRate = 0.1f;
	public float speedRate = 0.1f;

	//これを参照してリピートさせます
	public float repeatTimer = 1.0f;
    /// <summary>
    /// Counts down to the next shot; it starts at zero, so the first Update fires immediately.
    /// </summary>
    private float timerCount;
    //tspose置いている位置
    Transform tr;

    void Start()
    {
		//初期化します
        tr = transform;
    }

	void Update(){

		//Time.deltaTimeひいてカウントダウンし0になったら射出する
		//0になったらrepeatTimer分足してまたカウントスタート
		timerCount -= Time.deltaTime;
		if(timerCount <= 0){
			Shot();
			// Reset rather than carried over: with repeatTimer 1 and 0.3 s frames the count goes
			// 0.7, 0.4, 0.1, -0.2, fires, and the 0.2 overshoot is dropped; zero or less fires
			// every frame.
			timerCount = repeatTimer;
		}
	}

	/// <summary>
	/// Each case forwards a different subset of fields, for example squareShot passes no rates,
	/// figureSize or cols, and OneShot uses only speed and size.
	/// </summary>
	private void Shot(){
		//決めた方法ごとに分岐
		switch(type){
		case shotType.OneShot : 
			//motoから射出
			ParticleManager.manager.Emit_OneShot(number , tr , speed , size );
			break;
		case shotType.multiWay :
			//指定した行列に速度、サイズで射出
			ParticleManager.manager.Emit_MultiWay(number , tr , speed , speedRate ,  size , SizeRate , figureSize , lifeTime , rows , cols );
			break;
		case shotType.cycle : 
			//指定した行列に速度、サイズで射出
			ParticleManager.manager.Emit_CycleShot(number , tr , speed , speedRate , size , SizeRate , lifeTime , rows , cols );
			break;
		case shotType.squareShot :
			//四角に速度、サイズで射出
			ParticleManager.manager.Emit_SquareShot(number , tr , speed , size, lifeTime ,rows );
			break;
		case shotType.triangleShot :
			//三角に速度、サイズで射出
			ParticleManager.manager.Emit_TriangleShot(number , tr , speed  , speedRate ,size , figureSize , lifeTime ,rows );
			break;
		case shotType.ringShot :
			//指定した行列に速度、サイズで射出速度を変えるとやばい
			ParticleManager.manager.Emit_RingShot(number , tr , speed , speedRate ,  size , SizeRate , figureSize , lifeTime , rows , cols );
			break;
		case shotType.multiSpeed :
			//指定した行列に速度、サイズで射出
			ParticleManager.manager.Emit_MultiSpeed(number , tr , speed  , speedRate ,  size , SizeRate ,lifeTime ,rows );
			break;
		case shotType.triangleSpread :
			ParticleManager.manager.Emit_TriangleSpread(number , tr , speed  , speedRate ,  size ,  figureSize , lifeTime ,rows , cols );
			break;


		}


	}

	/* UIからの関数一覧☆ */
		
	//方法の変更
	public void SetType(int t){
		// Maps the UI index by its position in this switch, not by the enum's numeric values, so 1
		// selects multiWay though multiWay equals 7; other indices leave type unchanged.
		switch(t)
		{
		case 0 :
			type = shotType.OneShot;
			break;
		case 1 :
			type = shotType.multiWay;
			break;
		case 2 :
			type = shotType.cycle;
			break;
		case 3 :
			type = shotType.squareShot;
			break;
		case 4 :
			type = shotType.triangleShot;
			break;
		case 5 :
			type = shotType.ringShot;
			break;
		case 6 :
			type = shotType.multiSpeed;
			break;
		case 7 :
			type = shotType.triangleSpread;
			break;
		}
	}

	//番号指定
	public void SetNumber(float a){
		// Truncates the slider value toward zero, so 2.9 selects system 2.
		number = (int)a;
	}

	//生存時間変更
	public void SetLifetime(float a){
		lifeTime = a;
	}

	//スピード変更
	public void SetSpeed(float a){
		speed = a;
	}

	//レートの変更
	public void SetSpeedRate(float a){
		speedRate = a;
	}

	//大きさ変更
	public void SetSize(float a){
		size = a;
	}

	//サイズレート変更
	public void SetSizeRate(float a){
		SizeRate = a;
	}

	//指定図形の大きさの変更
	public void SetFigureSize(float a){
		figureSize = a;
	}

	//色の変更
	public void SetColor(Color c){
		color = c;
	}

	//行数の変更
	public void SetRows(float r){
		rows = (int)r;
	}

	//列数の変更
	public void SetCols(float c){
		cols = (int)c;
	}

	//リピート時間変更
	public void SetRepeatTimer(float r){
		repeatTimer = r;
	}

	//射出方法の種類
	public enum shotType
	{
		/// <summary>
		/// These numeric values differ from SetType's indices, so reorder either only with the
		/// other in mind.
		/// </summary>
		OneShot = 0,
		cycle = 1,
		squareShot = 2,
		triangleShot = 3,
		triangleSpread = 4,
		ringShot = 5,
		multiSpeed = 6,
		multiWay = 7,
	}
}
