/*
 * Declares an empty type that only implements IAnimals, adding no members.
 */
using UnityEngine;

public class AgressiveAnimals: IAnimals {
}
