namespace LicenseCrypto {
    using System;
    using System.ComponentModel;
    
    using Markers;
    
    using Annotations;
    
    internal partial class LicenseDecryptor : System.ComponentModel.LicenseProvider {
        
        private partial class BigNumber {
            
            private sealed partial class ModularArithmetic {
                
                public static unsafe void Square(BigNumber value, ref uint[] work) {
                    uint[] result = work;
                    work = value.data;
                    uint[] source = value.data;
                    uint sourceLength = value.length;
                    value.data = result;
                    fixed (uint* sourceStart = source, resultStart = result) {
                        uint* resultEnd = (resultStart + result.Length);
                        uint* clearPointer;
                        clearPointer = resultStart;
                        while (clearPointer < resultEnd) {
                            *(clearPointer++) = 0;
                        }
                        uint* sourcePointer = sourceStart;
                        uint* resultPointer = resultStart;
                        for (uint outer = 0; (outer < sourceLength); outer++, sourcePointer++) {
                            if ((*sourcePointer == 0)) {
                                continue;
                            }
                            ulong carry = 0;
                            uint factor;
                            factor = *sourcePointer;
                            uint* innerSource = (sourcePointer + 1);
                            uint* innerResult = ((resultPointer + (2 * outer)) + 1);
                            uint inner;
                            inner = (outer + 1);
                            for (; (inner < sourceLength); *(innerResult++) = ((uint)(carry)), carry = (carry >> 32), inner++, innerSource++) {
                                carry = (carry + ((((ulong)(factor)) * ((ulong)(*innerSource))) + *innerResult));
                            }
                            if ((carry != 0)) {
                                *innerResult = ((uint)(carry));
                            }
                        }
                        resultPointer = resultStart;
                        uint num = 0;
                        for (; (resultPointer < resultEnd); resultPointer++) {
                            uint current = *resultPointer;
                            *resultPointer = ((current << 1) 
                                        | num);
                            num = (current >> 31);
                        }
                        if ((num != 0)) {
                            *resultPointer = num;
                        }
                        sourcePointer = sourceStart;
                        resultPointer = resultStart;
                        uint* sourceEnd = (sourcePointer + sourceLength);
                        while ((sourcePointer < sourceEnd)) {
                            ulong square = ((((ulong)(*sourcePointer)) 
                                        * ((ulong)(*sourcePointer))) + *resultPointer);
                            *resultPointer = ((uint)(square));
                            square = (square >> 32);
                            resultPointer++;
                            *resultPointer = (*resultPointer + ((uint)(square)));
                            if ((*resultPointer < ((uint)(square)))) {
                                uint* carryPointer = resultPointer;
                                carryPointer++;
                                (*carryPointer)++;
                                while ((*carryPointer == 0)) {
                                    carryPointer++;
                                    (*carryPointer)++;
                                }
                            }
                            sourcePointer++;
                        }
                        value.length = (value.length << 1);
                        while (((*((resultStart + value.length) 
                                    - 1)) == 0) && (value.length > 1)) {
                            value.length--;
                        }
                    }
                }
                
                public static BigNumber Gcd(BigNumber e, BigNumber m) {
                    BigNumber current = e;
                    BigNumber other = m;
                    BigNumber previous = other;
                    while ((current.length > 1)) {
                        previous = current;
                        current = (other % current);
                        other = previous;
                    }
                    if ((current == 0u)) {
                        return previous;
                    }
                    uint divisor;
                    divisor = current.data[0];
                    uint remainder = (other % divisor);
                    int shift = 0;
                    while ((((remainder | divisor) 
                                & 1) == 0)) {
                        remainder = (remainder >> 1);
                        divisor = (divisor >> 1);
                        shift++;
                    }
                    while ((remainder != 0)) {
                        while (((remainder & 1) == 0)) {
                            remainder = (remainder >> 1);
                        }
                        while (((divisor & 1) == 0)) {
                            divisor = (divisor >> 1);
                        }
                        if ((remainder >= divisor)) {
                            remainder = ((remainder - divisor) 
                                        >> 1);
                        }
                        else {
                            divisor = ((divisor - remainder) 
                                        >> 1);
                        }
                    }
                    return ((BigNumber)(divisor
                                << shift));
                }
                
                public static uint InverseModUInt(BigNumber e, uint m) {
                    uint first = m;
                    uint second = (e % m);
                    uint firstCoefficient = 0;
                    uint secondCoefficient = 1;
                    while ((second != 0)) {
                        if ((second == 1)) {
                            return secondCoefficient;
                        }
                        firstCoefficient = (firstCoefficient 
                                    + ((first 
                                    / second) * secondCoefficient));
                        first = (first 
                                    % second);
                        if ((first == 0)) {
                            break;
                        }
                        if ((first == 1)) {
                            return (m - firstCoefficient);
                        }
                        secondCoefficient = (secondCoefficient 
                                    + ((second 
                                    / first) * firstCoefficient));
                        second = (second 
                                    % first);
                    }
                    return 0;
                }
                
                public static BigNumber ModularInverse(BigNumber e, BigNumber m) {
                    if ((m.length == 1)) {
                        return ((BigNumber)(InverseModUInt(e, m.data[0])));
                    }
                    BigNumber[] coefficients = new BigNumber[] {
                            ((BigNumber)(0)),
                            ((BigNumber)(1))};
                    BigNumber[] quotients = new BigNumber[2];
                    BigNumber[] remainders = new BigNumber[] {
                            ((BigNumber)(0)),
                            ((BigNumber)(0))};
                    int step = 0;
                    BigNumber dividend = m;
                    BigNumber divisor = e;
                    ModularReducer reducer = new ModularReducer(m);
                    while ((divisor != 0u)) {
                        if ((step > 1)) {
                            BigNumber next = reducer.Difference(coefficients[0], (coefficients[1] 
                                            * quotients[0]));
                            coefficients[0] = coefficients[1];
                            coefficients[1] = next;
                        }
                        BigNumber[] division = DivideAndRemainder(dividend, divisor);
                        quotients[0] = quotients[1];
                        quotients[1] = division[0];
                        remainders[0] = remainders[1];
                        remainders[1] = division[1];
                        dividend = divisor;
                        divisor = division[1];
                        step++;
                    }
                    if ((remainders[0] != 1u)) {
                        throw new System.ArithmeticException(ProcessMemoryAccess.ProcessMemoryAccessor.ReadEmbeddedString(48094));
                    }
                    return reducer.Difference(coefficients[0], (coefficients[1] 
                                    * quotients[0]));
                }
                
                public ModularArithmetic() {
                    Core.Bootstrapper.Initialize();
                }
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
        internal delegate void LicenseChangedHandler(object sender, ActivateCompletedEventArgs e);
        
        internal struct NativeSegment {
            
            public System.IntPtr Address;

            public FixedString16 First;

            public FixedString16 Second;

            public int Length;
        }
        
        internal struct FixedString16 {
            
            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=16)]
            public string Text;
        }
        
        internal struct NativeRecord {
            
            public System.IntPtr Handle;

            public int Identifier;

            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=260)]
            public string Name;

            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=132)]
            public string AlternateName;

            public uint Attributes;

            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=8)]
            public byte[] Reserved;

            public int Flags;

            public uint Capacity;

            public uint Size;

            public System.IntPtr Buffer;

            public NativeSegment Primary;

            public NativeSegment Secondary;

            public NativeSegment Tertiary;

            public bool IsMixed;

            public NativeSegment Minimum;

            public NativeSegment Maximum;

            public int Lower;

            public int Upper;
        }
    }
}
