/*
 * Serializable mission data holding a name, a description and a Levels array, with getters for the
 * two strings.
 */
using System;
using UnityEngine;

namespace lansaLor
{
    [Serializable]
    public class Mission
    {
        public string name;
        public string description;
        public Level[] Levels;

        public string getName()
        {
            return name;
        }

        public string getDescription()
        {
            return description;
        }
    }
}
