/*
 * Fills static delegate fields at run time from metadata tokens of this assembly's manifest
 * module. BindMethod and BindConstructor unmask three tokens by XOR and resolve them to a delegate
 * type, a target method or constructor, and a static field, then store a delegate in that field.
 * Static targets are bound directly. Instance methods and constructors get a small DynamicMethod
 * that forwards its arguments, with the receiver as the first argument for instance calls. A field
 * must be bound before any code invokes it.
 */
using System;
using System.Reflection;
using System.Reflection.Emit;

internal class DelegateBinder
{
    /// <summary>
    /// Set once by the static constructor; all tokens are resolved in this module only.
    /// </summary>
    private static ModuleHandle module;

    static DelegateBinder()
    {
        module = typeof(DelegateBinder).Assembly.ManifestModule.ModuleHandle;
    }

    public static void BindMethod(int typeToken, int methodToken, int fieldToken)
    {
        // Each token is XORed with a fixed mask before resolution, so callers pass masked values.
        // The type and field masks are shared by both binders, while the method mask differs
        // between them.
        RuntimeTypeHandle typeHandle = module.ResolveTypeHandle(typeToken ^ 0x444673C5);
        RuntimeMethodHandle methodHandle = module.ResolveMethodHandle(methodToken ^ 0x362BB4FB);
        FieldInfo field = FieldInfo.GetFieldFromHandle(module.ResolveFieldHandle(fieldToken ^ 0x12956852));
        Type delegateType = Type.GetTypeFromHandle(typeHandle);
        MethodInfo method = (MethodInfo)MethodBase.GetMethodFromHandle(methodHandle);
        AssignMethodDelegate(field, delegateType, method);
    }

    public static void BindConstructor(int typeToken, int methodToken, int fieldToken)
    {
        RuntimeTypeHandle typeHandle = module.ResolveTypeHandle(typeToken ^ 0x444673C5);
        RuntimeMethodHandle methodHandle = module.ResolveMethodHandle(methodToken ^ 0x553F3C3B);
        FieldInfo field = FieldInfo.GetFieldFromHandle(module.ResolveFieldHandle(fieldToken ^ 0x12956852));
        Type delegateType = Type.GetTypeFromHandle(typeHandle);
        ConstructorInfo constructor = (ConstructorInfo)MethodBase.GetMethodFromHandle(methodHandle);
        AssignConstructorDelegate(field, delegateType, constructor);
    }

    private static void AssignMethodDelegate(FieldInfo field, Type delegateType, MethodInfo method)
    {
        if (method.IsStatic)
        {
            // Static methods need no shim: the delegate is created for the field's own type
            // directly from the method.
            field.SetValue(null, Delegate.CreateDelegate(field.FieldType, method));
            return;
        }
        ParameterInfo[] parameters = method.GetParameters();
        // One extra slot holds the receiver; for example, an instance method with two parameters
        // yields a three-argument shim.
        int argumentCount = parameters.Length + 1;
        Type[] argumentTypes = new Type[argumentCount];
        // Value-type receivers are passed by reference so the call acts on the caller's value;
        // reference-type receivers are typed as object.
        argumentTypes[0] = method.DeclaringType.IsValueType ? method.DeclaringType.MakeByRefType() : typeof(object);
        for (int i = 1; i < argumentCount; i++)
        {
            argumentTypes[i] = parameters[i - 1].ParameterType;
        }
        // The shim is owned by the delegate type and skips visibility checks, which lets it call
        // members that are not otherwise accessible.
        DynamicMethod dynamicMethod = new DynamicMethod(string.Empty, method.ReturnType, argumentTypes, delegateType, true);
        ILGenerator ilGenerator = dynamicMethod.GetILGenerator();
        ilGenerator.Emit(OpCodes.Ldarg_0);
        // Argument 0, the receiver, was loaded above, so loading resumes at 1.
        EmitLoadArguments(ilGenerator, 1, argumentCount);
        // Emits callvirt when the target field has assembly (internal) access, otherwise call.
        ilGenerator.Emit(field.IsAssembly ? OpCodes.Callvirt : OpCodes.Call, method);
        ilGenerator.Emit(OpCodes.Ret);
        // The shim's signature must match delegateType, or CreateDelegate throws.
        Delegate result = dynamicMethod.CreateDelegate(delegateType);
        field.SetValue(null, result);
    }

    private static void AssignConstructorDelegate(FieldInfo field, Type delegateType, ConstructorInfo constructor)
    {
        ParameterInfo[] parameters = constructor.GetParameters();
        int argumentCount = parameters.Length;
        Type[] argumentTypes = new Type[argumentCount];
        for (int i = 0; i < argumentCount; i++)
        {
            argumentTypes[i] = parameters[i].ParameterType;
        }
        // Returns the constructed type and takes exactly the constructor's parameters, starting at
        // argument 0.
        DynamicMethod dynamicMethod = new DynamicMethod(string.Empty, constructor.DeclaringType, argumentTypes, delegateType, true);
        ILGenerator ilGenerator = dynamicMethod.GetILGenerator();
        EmitLoadArguments(ilGenerator, 0, argumentCount);
        ilGenerator.Emit(OpCodes.Newobj, constructor);
        ilGenerator.Emit(OpCodes.Ret);
        Delegate result = dynamicMethod.CreateDelegate(delegateType);
        field.SetValue(null, result);
    }

    /// <summary>
    /// Pushes arguments first through end minus 1, using the short opcodes for 0 to 3 and Ldarg_S
    /// above that, which holds indices up to 255.
    /// </summary>
    private static void EmitLoadArguments(ILGenerator ilGenerator, int first, int end)
    {
        for (int i = first; i < end; i++)
        {
            switch (i)
            {
                case 0:
                    ilGenerator.Emit(OpCodes.Ldarg_0);
                    break;
                case 1:
                    ilGenerator.Emit(OpCodes.Ldarg_1);
                    break;
                case 2:
                    ilGenerator.Emit(OpCodes.Ldarg_2);
                    break;
                case 3:
                    ilGenerator.Emit(OpCodes.Ldarg_3);
                    break;
                default:
                    ilGenerator.Emit(OpCodes.Ldarg_S, (byte)i);
                    break;
            }
        }
    }
}
