/*
 * Carries no data of its own; only its type distinguishes it.
 */
using UnityEngine;

namespace Draterex {
public class DestroyCommand : uFrame.MVVM.ViewModelCommand {
	
	}
}
