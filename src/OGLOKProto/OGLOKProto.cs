/*
 * Request naming one history record by ID, for a detail query.
 */
using System;

namespace OGLOKProto {
 [Serializable]
 public class CS_SUBS_QUERY_HISTORY_Detail {
  public int historyUniqueId;
 }
}
