// Stand-in for the energy bar package's bar: it only holds its value.
using UnityEngine;

public class EnergyBar : MonoBehaviour {
    public int valueCurrent;
}
