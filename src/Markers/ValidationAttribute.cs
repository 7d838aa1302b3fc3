/*
 * Defines an internal marker attribute that can be put on almost any program element and carries
 * three on/off flags, each read and written through its own pair of get and set methods. Building
 * one first calls Core.Bootstrapper.Initialize and then sets every flag to true.
 */
namespace Markers {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// AllowMultiple lets several instances sit on one element, each with its own flags, while
    /// Inherited=false keeps them off derived types and overriding members.
    /// </summary>
    [System.AttributeUsageAttribute(((System.AttributeTargets.Assembly | System.AttributeTargets.Class) 
                | (System.AttributeTargets.Struct | (System.AttributeTargets.Enum | (System.AttributeTargets.Method | (System.AttributeTargets.Property | (System.AttributeTargets.Field | (System.AttributeTargets.Event | (System.AttributeTargets.Interface | (System.AttributeTargets.Parameter | System.AttributeTargets.Delegate))))))))), AllowMultiple=true, Inherited=false)]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    internal sealed class ValidationAttribute : System.Attribute {
        
        private bool useEnabled;
        
        private bool loadEnabled;
        
        private bool saveEnabled;
        
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        public bool IsUseEnabled() {
            return this.useEnabled;
        }

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        public void SetUseEnabled(bool e) {
            this.useEnabled = e;
        }

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        public bool IsLoadEnabled() {
            return this.loadEnabled;
        }

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        public void SetLoadEnabled(bool e) {
            this.loadEnabled = e;
        }

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        public bool IsSaveEnabled() {
            return this.saveEnabled;
        }

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        public void SetSaveEnabled(bool e) {
            this.saveEnabled = e;
        }

        /// <summary>
        /// Every flag starts true, so an attribute that never calls a setter counts as enabled for
        /// use, load and save.
        /// </summary>
        public ValidationAttribute() {
            Core.Bootstrapper.Initialize();
            this.useEnabled = true;
            this.loadEnabled = true;
            this.saveEnabled = true;
        }
    }
}
