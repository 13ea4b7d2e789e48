// A plain stand-in for PUN classic's client (Photon Unity Networking), talking to the game-server
// stand-in in stubs/Photon/Server: the small types the game's scripts use (players, rooms, targets).
using System;

public enum PhotonTargets { All, Others, MasterClient, AllBuffered, OthersBuffered }

public enum DisconnectCause { ExceptionOnConnect = 1023, Exception = 1030, DisconnectByServer = 1041 }

public class PhotonPlayer
{
	internal int id;
	internal string nameValue;
	readonly bool local;

	internal PhotonPlayer(int id, string name, bool isLocal)
	{
		this.id = id;
		nameValue = name ?? "";
		local = isLocal;
	}

	public int ID { get { return id; } }
	public bool isLocal { get { return local; } }
	public bool isMasterClient { get { return PhotonNetwork.inRoom && PhotonNetwork.masterId == id; } }

	public string name
	{
		get { return nameValue; }
		set
		{
			if (local)
				PhotonNetwork.playerName = value;
			else
				UnityEngine.Debug.LogError("Error: Cannot set the name of a remote player!");
		}
	}

	public override string ToString() { return "#" + id.ToString("00") + " '" + nameValue + "'"; }
}

public class RoomInfo
{
	protected string nameValue;
	protected int playerCountValue, maxPlayersValue;
	protected bool openValue = true, visibleValue = true;

	internal RoomInfo(string name, int playerCount, int maxPlayers, bool open, bool visible)
	{
		nameValue = name;
		playerCountValue = playerCount;
		maxPlayersValue = maxPlayers;
		openValue = open;
		visibleValue = visible;
	}

	public string name { get { return nameValue; } }
	public virtual int playerCount { get { return playerCountValue; } }
	public int maxPlayers { get { return maxPlayersValue; } }
	public bool open { get { return openValue; } }
	public bool visible { get { return visibleValue; } }

	public override string ToString() { return "Room: '" + nameValue + "' " + (visibleValue ? "visible" : "hidden") + "," + (openValue ? "open" : "closed") + " " + playerCount + "/" + maxPlayersValue + " players."; }
}

public class Room : RoomInfo
{
	internal Room(string name, int maxPlayers, bool open, bool visible) : base(name, 0, maxPlayers, open, visible) { }

	public override int playerCount { get { return this == PhotonNetwork.room ? PhotonNetwork.playerList.Length : 0; } }

	public new bool open
	{
		get { return openValue; }
		set { Change(value, visibleValue); }
	}

	public new bool visible
	{
		get { return visibleValue; }
		set { Change(openValue, value); }
	}

	void Change(bool isOpen, bool isVisible)
	{
		if (this != PhotonNetwork.room)
		{
			UnityEngine.Debug.LogWarning("Can't set open or visible when not in that room.");
			return;
		}
		if (isOpen == openValue && isVisible == visibleValue)
			return;
		openValue = isOpen;
		visibleValue = isVisible;
		PhotonNetwork.SendRoomProps(isOpen, isVisible);
	}

	internal void Set(bool isOpen, bool isVisible)
	{
		openValue = isOpen;
		visibleValue = isVisible;
	}
}

public class RoomOptions
{
	public byte maxPlayers;
	public bool isOpen = true;
	public bool isVisible = true;
}

public class TypedLobby
{
	public string Name = "";
	public static readonly TypedLobby Default = new TypedLobby();
}

namespace ExitGames.Client.Photon
{
	/// <summary>
	/// In the Photon library this type derives from Dictionary&lt;object, object&gt;; this stub
	/// derives it from System.Collections.Hashtable instead.
	/// </summary>
	public class Hashtable : System.Collections.Hashtable
	{
	}
}

namespace Photon
{
	public class MonoBehaviour : UnityEngine.MonoBehaviour
	{
		public PhotonView photonView { get { return GetComponent<PhotonView>(); } }
	}
}
