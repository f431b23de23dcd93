using System;

namespace ClientProto {
 // net
 [Serializable]
 public class CS_HEARTBEAT {
  public int cmd;
  public int logicSeq;
  public int isInRoom;
 }

 [Serializable]
 public class CS_CMD_REVERT_GAME {
  public int cmd;
 }

 [Serializable]
 public class CS_CMD_RECONNECT_LOGIN {
  public int cmd;
  public CS_CMD_RECONNECT_LOGIN_body body;
 }

 [Serializable]
 public class CS_CMD_RECONNECT_LOGIN_body {
  public string gameid;
  public string playerId;
  public string token;
 }

 [Serializable]
 public class SC_CMD_RECONNECT_LOGIN {
  public int cmd;
  public SC_CMD_RECONNECT_LOGIN_body body;
 }

 [Serializable]
 public class SC_CMD_RECONNECT_LOGIN_body {
  public bool result;
  public string errmsg;
 }

 [Serializable]
 public class CS_CMD_GAME_MESSAGE {
  public int cmd;
  public string gameid;
  public int subcmd;
  public CS_CMD_GAME_MESSAGE_body body;
 }

 [Serializable]
 public class CS_CMD_GAME_MESSAGE_body {
  public string privatedata;
 }

 [Serializable]
 public class SC_CMD_GAME_MESSAGE {
  public int cmd;
  public string gameid;
  public int subcmd;
  public SC_CMD_GAME_MESSAGE_body body;
 }

 [Serializable]
 public class SC_CMD_GAME_MESSAGE_body {
  public string privatedata;
 }
}
