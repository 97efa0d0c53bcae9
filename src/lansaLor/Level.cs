using System;

namespace lansaLor
{
    /// <summary>
    /// A level of a Mission with the cash it rewards.
    /// </summary>
    [Serializable]
    public class Level
    {
        public int reward;

        public int getReward()
        {
            return reward;
        }
    }
}
