// Stand-in for the racing package's IRDSCarDamage: only the layers the damage ignores.
using UnityEngine;

public class IRDSCarDamage : MonoBehaviour
{
	public LayerMask ignoreLayer;
}
