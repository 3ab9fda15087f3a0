namespace TRxConsole.My {
    using System.ComponentModel;
    using System.Diagnostics;
    
    
    /// <summary>
    ///     Allows you to access specific features provided by the computer (including controls and components) on which your
    ///     application is running.
    /// </summary>
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "8.0.0.0")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    internal class MyComputer : global::Microsoft.VisualBasic.Devices.Computer {
        [global::System.Diagnostics.DebuggerHiddenAttribute()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public MyComputer() {
        }
    }
}
