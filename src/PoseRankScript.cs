using UnityEngine;

public class PoseRankScript : MonoBehaviour 
{
	public GameEnum.UP_RANK _up;//up symbol
	public GameEnum.DOWN_RANK _down;//down symbol
	public GameEnum.PLAYER_TYPE player;




	// Use this for initialization
	void Start () 
	{
		
	}

	/// <summary>
	/// Left maps to the up rank, right to the down rank.
	/// </summary>
	public GameEnum.UP_RANK LeftRank{
		get{ return _up; }
	}

	public GameEnum.DOWN_RANK RightRank{
		get{ return _down; }
	}

	/// <summary>
	/// Unity calls this and OnMouseUp only when the object has a collider.
	/// </summary>
	public void OnMouseDown()
	{
		Debug.Log ("I am pressed");
	}

	public void OnMouseUp()
	{
		Debug.Log ("I am Up");
	}




	// Update is called once per frame
	void Update () 
	{
		
	}
}
