/*
 * Declares a marker attribute, allowed once per class or struct and not inherited, whose
 * constructor only calls Core.Bootstrapper.Initialize.
 */
namespace Annotations {
    using System;
    
    
    [System.AttributeUsageAttribute((System.AttributeTargets.Class | System.AttributeTargets.Struct), AllowMultiple=false, Inherited=false)]
    internal sealed class OncePerTypeAttribute : System.Attribute {
        
        public OncePerTypeAttribute() {
            Core.Bootstrapper.Initialize();
        }
    }
}
