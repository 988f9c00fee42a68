/*
 * Holds one run's leads and logs; both lists start empty unless assigned.
 */
using System.Collections.Generic;

namespace Obsalin.Shared
{
    public class ResultData
    {
        public List<Lead> Datas { get; set; } = new List<Lead>();
        public List<Log> Logs { get; set; } = new List<Log>();
    }
}
