/*
 * Holds a HeroType plus two float values, Modulus and DefModulus, with no logic.
 */
using UnityEngine;

public class HeroRestraintOnce
{

		public HeroType heroType;

		public float Modulus;

		public float DefModulus;
}
