/*
 * Bit values for request outcomes; DoRequest returns one at a time.
 */
using System;

namespace lj_net.Utils.Net
{
   [Flags()]
   public enum LJWebRequestStatus : uint
   {
      Available = 1,
      Busy = 2,
      Success = 4,
      Fail = 8,
      BadMetaData = 16
   }
}
