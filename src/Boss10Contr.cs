/*
 * Drives one boss. It descends until its y is at most 2.25, then repeats an 18-second attack cycle
 * of three 6-second phases: aimed triple shots, a side-to-side sweep with big shots, then warning
 * markers followed by burst bullets. Each player bullet takes one health; at zero the boss stops
 * attacking, explodes, adds score and spawns a grid of pickups. Pause, player life, boss life and
 * score live in GameState's static fields.
 */
using UnityEngine;
using System.Collections;

public class Boss10Contr : MonoBehaviour {

	Transform mTransform;
	public GameObject BossExplodePrefab;
	public GameObject ShuiJingPrefab;
	public int BossHealth;

	
	GameObject getPlayer;//玩家战机

	public GameObject[] BossBullet;
	public float Speedpre=3;//飞行速度
	public float mTime;
	/// <summary>
	/// Shared cooldown timer for the shots of both phase 0 and phase 1; it is not reset between
	/// phases.
	/// </summary>
	float mTime2;//计时器
	public bool shoot=true;
	float xunHuanSpeed=2f;

	float angle;//小子弹角度
	float angle1;
	float angle2;

	float Cooldown=0.3f;//大子弹冷却时间
	float Cooldown2=0.3f;//小子弹冷却时间

	int right=1;
	public GameObject[] TishiPrefab;
	float tishiTime;
	bool tishiOnce=true;
	GameObject tishiGa;
	GameObject tishiGa1;
	GameObject tishiGa2;

	GameObject Bullet3ga;
	GameObject Bullet3ga1;
	GameObject Bullet3ga2;
	float Bullet3Time;
	bool Bullet3Once=true;


	// Use this for initialization
	void Start () {
		mTransform=transform;
		if(GameState.ReadyBackScene)
		{
			// With GameState's table this is 800; otherwise it is the integer half, 400.
			BossHealth=GameState.BossHealth[9];
		}
		else
		{
			BossHealth=GameState.BossHealth[9]/2;
		}
	}
	
	
	void OnTriggerEnter(Collider other)
	{
		if(other.tag=="PlayerBullet"||other.tag=="LiaoJiBullet")
		{
			healthDamage(1);
		}
	}
	void healthDamage(int damage)
	{
		BossHealth-=damage;
		if(BossHealth<=0)//判断生命值
		{
			Explode();
		}
	}
	IEnumerator WaitTime()
	{
		yield return new WaitForSeconds(2f);
	}
	void Explode()//爆炸及得分
	{
		shoot=false;

		// Disabling the collider stops further hits from calling Explode again during the 0.8 s
		// before the object is destroyed.
		gameObject.collider.enabled=false;
		GameObject explode=(GameObject)Instantiate(BossExplodePrefab,mTransform.position,Quaternion.identity);
		Destroy(explode,0.5f);
		Destroy(gameObject,0.8f);

		// Phase 2 markers and burst bullets may still be in the scene when the boss dies, so they
		// are removed together with it.
		Destroy(Bullet3ga);
		Destroy(Bullet3ga1);
		Destroy(Bullet3ga2);
		Destroy(tishiGa);
		Destroy(tishiGa1);
		Destroy(tishiGa2);
		
		
		GameState.BossLive=false;
		GameState.CurrentScore+=10000;
		GameState.KillEnemyNumber++;

		// Spawns 36 pickups in a 6 by 6 grid at 0.4 steps from the boss position, so the offsets
		// run from 0 to 2.0 on both x and y.
		for(int i=0;i<6;i++)
		{
			for(int j=0;j<6;j++)
			{
				Instantiate(ShuiJingPrefab,mTransform.position+new Vector3(0.4f*i,0.4f*j,-0.1f),Quaternion.identity);
			}
		}
	}

	// Update is called once per frame
	void Update () {
	if(GameState.IsPause)return;

		if(transform.position.y>2.25f)//进入战场
		{
			mTransform.Translate(Vector3.down*Speedpre*Time.deltaTime);
		}
		else if(shoot)
		{
			// Clearing the once-flags and the phase 2 timers here lets the markers and burst
			// bullets spawn again in the next cycle.
			if(mTime>=18)//重新发射之前全部设为0
			{
				mTime=0;
				tishiOnce=true;
				Bullet3Once=true;
				tishiTime=0;
				Bullet3Time=0;
			}
			else mTime+=Time.deltaTime;

			//发射间隔时间----每一段时长均为6s
			int ID=(int)mTime/6;
			// The cast truncates mTime before the integer division: 4.7 gives 0, 7.2 gives 1 and
			// 13.9 gives 2, so phase 0 runs first in each cycle.
			switch(ID)
			{
			case 1://第一规律子弹2大
				if(mTransform.position.x<=-1.46f)//设置移动范围
				{
					right=1;
				}
				else if(mTransform.position.x>=1.46f)
				{
					right=2;
				}
				if(right==1)
				{
					mTransform.Translate(new Vector3(1,0,0)*xunHuanSpeed*Time.deltaTime);
				}
				else if(right==2)
				{
					mTransform.Translate(new Vector3(-1,0,0)*xunHuanSpeed*Time.deltaTime);
				}
				if(mTime2>=Cooldown) {
					GameObject Br=(GameObject)Instantiate(BossBullet[0],mTransform.position+new Vector3(0.3f,-0.2f,0),Quaternion.identity);
					// Detaching the children leaves them in the scene as independent objects, and
					// only the spawned parent is destroyed.
					Br.transform.DetachChildren();
					Destroy(Br);
					
					mTime2=0;
				}
				else	mTime2+=Time.deltaTime;
				break;
				
			case 0://第二规律子弹3小
				if(GameState.IsLive){
					getPlayer = GameObject.FindGameObjectWithTag("RealPlayer1");//获取玩家
					Transform player=getPlayer.transform;
					// Mathf.Rad2Deg converts radians to degrees. Example: dy 2 and dx -2 give -45°, so
					// angle is 45. With dx 0 the division is infinite, Atan gives 90° and angle is
					// 0.
					angle=Mathf.Rad2Deg*Mathf.Atan((this.transform.position.y-player.position.y)/(this.transform.position.x-player.position.x));
					// Maps the Atan result to a z rotation: a negative result becomes 90 minus its
					// size, and a positive one becomes its size minus 90, so 30 becomes -60.
					if(angle<0){
						angle=90.0f-Mathf.Abs(angle);
					}
					else{
						angle=-90.0f+Mathf.Abs(angle);
					}
					Quaternion q1=Quaternion.identity;
					q1.eulerAngles=new Vector3(0,0,angle);
					
					// The side angles are computed from points 0.5 left and 0.5 right of the boss;
					// the shots themselves spawn at offsets -0.4 and 0.6.
					angle1=Mathf.Rad2Deg*Mathf.Atan((this.transform.position.y-player.position.y)/(this.transform.position.x-0.5f-player.position.x));
					if(angle1<0){
						angle1=90.0f-Mathf.Abs(angle1);
					}
					else{
						angle1=-90.0f+Mathf.Abs(angle1);
					}
					Quaternion q2=Quaternion.identity;
					q2.eulerAngles=new Vector3(0,0,angle1);
					
					angle2=Mathf.Rad2Deg*Mathf.Atan((this.transform.position.y-player.position.y)/(this.transform.position.x+0.5f-player.position.x));
					if(angle2<0){
						angle2=90.0f-Mathf.Abs(angle2);
					}
					else{
						angle2=-90.0f+Mathf.Abs(angle2);
					}
					Quaternion q3=Quaternion.identity;
					q3.eulerAngles=new Vector3(0,0,angle2);
					
					if(mTime2>=Cooldown2) {
						
						GameObject Br1=(GameObject)Instantiate(BossBullet[1],mTransform.position+new Vector3(0.1f,0,0),q1);//发射一个小子弹
						Br1.transform.DetachChildren();
						Destroy(Br1);
						GameObject Br2=(GameObject)Instantiate(BossBullet[2],mTransform.position+new Vector3(-0.4f,0,0),q2);//发射一个小子弹
						Br2.transform.DetachChildren();
						Destroy(Br2);
						GameObject Br3=(GameObject)Instantiate(BossBullet[2],mTransform.position+new Vector3(0.6f,0,0),q3);//发射一个小子弹
						Br3.transform.DetachChildren();
						Destroy(Br3);
						
						mTime2=0;
					}
					else mTime2+=Time.deltaTime;
				}
				break;
				
			case 2://第三规律子弹爆裂
				if(tishiOnce)
				{
					tishiGa=(GameObject)Instantiate(TishiPrefab[0],mTransform.position+new Vector3(0.01f,0.1f,-0.2f),Quaternion.identity);
					tishiGa1=(GameObject)Instantiate(TishiPrefab[1],mTransform.position+new Vector3(-0.58f,-0.1f,-0.2f),Quaternion.identity);
					tishiGa2=(GameObject)Instantiate(TishiPrefab[1],mTransform.position+new Vector3(0.6f,-0.1f,-0.2f),Quaternion.identity);
					tishiOnce=false;
				}
				
				tishiTime+=Time.deltaTime;
				// Markers stay for 2 s. The burst bullets then live another 3.8 s, so they are
				// removed at 5.8 s, before the 6 s phase ends.
				if(tishiTime>=2f)
				{
					Destroy(tishiGa);
					Destroy(tishiGa1);
					Destroy(tishiGa2);
					
					if(Bullet3Once)
					{
						Bullet3ga=(GameObject)Instantiate(BossBullet[3],mTransform.position+new Vector3(0f,-3.25f,-0.1f),Quaternion.identity);
						Bullet3ga1=(GameObject)Instantiate(BossBullet[4],mTransform.position+new Vector3(-0.59f,-3.55f,-0.1f),Quaternion.identity);
						Bullet3ga2=(GameObject)Instantiate(BossBullet[4],mTransform.position+new Vector3(0.59f,-3.55f,-0.1f),Quaternion.identity);
						Bullet3Once=false;
					}
					
					
					Bullet3Time+=Time.deltaTime;
					if(Bullet3Time>=3.8f)
					{
						Destroy(Bullet3ga);
						Destroy(Bullet3ga1);
						Destroy(Bullet3ga2);
					}
					
				}
				break;
			}
		}
		else
		{
			return;
		}
		
	}
}
