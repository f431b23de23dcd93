// The return codes the game servers put in a reply's stRet.
namespace GameLogicProto {
 public enum TienLenGameReturnCodes {
  SUCCESS = 0,
  FAILED = 1
 }
}
