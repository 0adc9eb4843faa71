/*
 * Command type with no fields; only inherited ViewModelCommand data travels.
 */
using UnityEngine;

namespace Draterex {
public class ReloadValuesCommand : uFrame.MVVM.ViewModelCommand {
	
	}
}
