/*
 * Awake puts this component in the static instance field, beside its public gameState.
 */
using UnityEngine;

namespace lansaLor
{
    public class GameManager : MonoBehaviour
    {
        public static GameManager instance;

        public GameState gameState;

        void Awake()
        {
            instance = this;
        }
    }
}
