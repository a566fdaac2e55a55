/*
 * Holds an integer list together with integer start and end values, with no logic of its own.
 */
using System.Collections.Generic;


namespace LanviRio
{
    public class shutdown_period
    {
        /// <summary>
        /// This field starts out null until a caller assigns a list.
        /// </summary>
        public List<int> UList;
        public int startTime { get; set; }
        public int endTime { get; set; }
    }
}
