/*
 * Holds public references to a skating boot and three waiter-skate objects, with no behavior of
 * its own.
 */
namespace StarChef
{
    using UnityEngine;

    public class WaiterSkatesElement : MonoBehaviour
    {
        public GameObject mSkatingBoot;
        public GameObject mWaiterSkatesOne;
        public GameObject mWaiterSkatesThree;
        public GameObject mWaiterSkatesTwo;
    }
}
