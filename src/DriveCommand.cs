/*
 * Empty ViewModelCommand subclass; subscribers tell it apart only by type.
 */
using UnityEngine;

namespace Draterex {
public class DriveCommand : uFrame.MVVM.ViewModelCommand {
	
	}
}
