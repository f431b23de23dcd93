using System;

namespace Poker7Proto {
 // P06
 [Serializable]
 public class PveRoomPoker7Info {
  public Poker7GameStatus gameStatus;
 }

 [Serializable]
 public class Poker7GameStatus {
  public int logicSeq;
 }
}
