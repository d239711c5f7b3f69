using UnityEngine;
using System.Collections.Generic;

public class csTempleRun : MonoBehaviour {
	//tiles, set by changeTiles for each theme
	public GameObject m_ITile;
	public GameObject m_ITileBroken;
	public GameObject m_ITileBrokenHalf;
	public GameObject m_ITile_ObstacleJump;
	public GameObject m_ITile_ObstacleDuck;
	public GameObject m_LTile;
	public GameObject m_Bridge_ITile;
	public GameObject m_Bridge_ITileBroken;
	public GameObject m_Bridge_ITileBrokenHalf;
	public GameObject m_Bridge_ITile_ObstacleJump;
	public GameObject m_Bridge_ITile_ObstacleDuck;
	public GameObject m_Bridge_LTile;
	public GameObject m_Bridge2Stone_ITile;
	public GameObject m_Arch;
	public GameObject m_Tree;
	public GameObject m_Rock1;
	public GameObject m_Rock2;
	public GameObject m_Rock3;
	public GameObject m_Rock4;
	public GameObject m_Ruin1;
	public GameObject m_Ruin2;
	public GameObject m_Column;
	public Texture2D m_LOGO; //death screen picture

	public float m_distanceRun; //distance of this run
	public float m_distanceRunBest; //best distance of all runs
	public float m_coinsCollected; //coins of this run
	public int jumping; //jumps of all runs
	public int sliding; //slides of all runs
	public bool saveMeTrue; //set by diamond: the run goes on
	public bool saveMeFalse; //set by diamond: the run is over

	float speed = 10; //meters per second
	float cellLength = 10; //length of a tile
	int cellsAhead = 3; //tiles laid ahead of the runner

	changeTiles tiles;
	diamond gems;
	AudioPlayer player;

	List<GameObject> track = new List<GameObject>(); //laid tiles, the runner's first
	List<int> kinds = new List<int>(); //0 plain with a coin, 1 jump obstacle, 2 duck obstacle
	int cell = -1; //the runner's cell
	bool fallen; //hit an obstacle, waits for save me
	bool isJumping;
	bool isSliding;
	float actionEnd; //distance where the jump or slide ends

	void Start () {
		jumping = PlayerPrefs.GetInt("jumping");
		sliding = PlayerPrefs.GetInt("sliding");
		m_distanceRunBest = PlayerPrefs.GetInt("bestDistance");
		tiles = GetComponent<changeTiles>();
		gems = GameObject.Find("diamond").GetComponent<diamond>();
		player = GameObject.Find("AudioPlayer").GetComponent<AudioPlayer>();
	}

	void Update () {
		//first tiles, once changeTiles has set the theme
		if(cell < 0){
			cell = 0;
			for(int i = 0; i <= cellsAhead; i++)
				layTile();
		}

		// The save me answers are taken before the return below, as they come while fallen.
		if(saveMeTrue){
			saveMeTrue = false;
			fallen = false;
		}
		if(saveMeFalse){
			saveMeFalse = false;
			endRun();
		}

		if(!tiles.isGo || tiles.isDead || fallen)
			return;

		m_distanceRun += speed * Time.deltaTime;
		// At 10 m/s and 10 m tiles a cell is entered each second (cell n at (n+1) × 10 m); a long
		// frame may cross several, stopping at a fall.
		while(!fallen && m_distanceRun >= (cell + 1) * cellLength)
			enterCell();

		// Checked after enterCell, so the cell whose edge the action spans is judged with it still
		// on.
		if(m_distanceRun >= actionEnd){
			isJumping = false;
			isSliding = false;
		}
		// No new jump or slide until the current one ends.
		if(fallen || isJumping || isSliding)
			return;

		if(Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.Space)){
			isJumping = true;
			jumping++;
			PlayerPrefs.SetInt("jumping", jumping);
			startAction();
		}else if(Input.GetKeyDown(KeyCode.DownArrow)){
			isSliding = true;
			sliding++;
			PlayerPrefs.SetInt("sliding", sliding);
			startAction();
		}
	}

	//a jump or slide lasts one tile
	void startAction(){
		// Always spans one tile edge: a jump at 23 m ends at 33 m, over the edge at 30 m.
		actionEnd = m_distanceRun + cellLength;
		player.playSound("swipe");
	}

	void layTile(){
		// Random.Range with ints excludes 3, so an obstacle is a jump or a duck with equal odds.
		int kind = tiles.hurdle ? Random.Range(1, 3) : 0;
		GameObject tile = m_ITile;
		if(kind == 1) tile = m_ITile_ObstacleJump;
		if(kind == 2) tile = m_ITile_ObstacleDuck;
		track.Add((GameObject)Instantiate(tile));
		kinds.Add(kind);
	}

	void enterCell(){
		cell++;
		Destroy(track[0]);
		track.RemoveAt(0);
		kinds.RemoveAt(0);
		layTile();

		// After the removal kinds[0] is the tile just entered.
		if(kinds[0] == 0){
			m_coinsCollected++;
		}else if((kinds[0] == 1 && !isJumping) || (kinds[0] == 2 && !isSliding)){
			fallen = true;
			gems.isShowing = true;
		}
	}

	void endRun(){
		if(m_distanceRun > m_distanceRunBest)
			m_distanceRunBest = m_distanceRun;
		PlayerPrefs.SetInt("bestDistance", (int)m_distanceRunBest);
		PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + (int)m_coinsCollected);
		// hScore is three times the distance, e.g. 120.4 m gives 361.
		if(m_distanceRun * 3 > PlayerPrefs.GetInt("hScore"))
			PlayerPrefs.SetInt("hScore", (int)(m_distanceRun * 3));
		tiles.isDead = true;
	}
}
