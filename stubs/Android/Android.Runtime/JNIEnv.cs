// Plain stand-in for Android's Android.Runtime.JNIEnv, written from the JNI calls of the bindings in 001 and 004.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Android.Runtime
{
    /// <summary>
    /// There is no JVM. Handles are plain numbers that nothing frees. Lookups hand out distinct handles and remember
    /// what each stands for; calls do nothing and return defaults, except that a call returning an object returns a
    /// fresh handle of the declared class (a static object field keeps one handle: a Java constant is one object).
    /// Strings and arrays made here keep their contents, so GetString and GetArray read them back; strings and arrays
    /// that come from a call are empty. Every call, object creation and field access is kept in <see cref="Calls"/>.
    /// </summary>
    public static class JNIEnv
    {
        /// <summary>What a method or field id stands for.</summary>
        public sealed record JavaMember(string Class, string Name, string Signature, bool IsStatic);

        /// <summary>
        /// One call into "Java": Kind is the JNIEnv function (CallVoidMethod, CallNonvirtualObjectMethod,
        /// CallStaticObjectMethod, NewObject, GetStaticObjectField, SetField...), Target the object (the class for a
        /// static member), Args the arguments in signature order, Result the handle returned (zero if none).
        /// </summary>
        public sealed record JniCall(string Kind, IntPtr Target, JavaMember Member, JValue[] Args, IntPtr Result)
        {
            public string Class => Member.Class;
            public string Name => Member.Name;
            public string Signature => Member.Signature;
        }

        const int MaxLog = 100000;
        static readonly object gate = new object();
        static long lastHandle = 0x1000;
        static readonly Dictionary<string, IntPtr> classes = new Dictionary<string, IntPtr>();
        static readonly Dictionary<IntPtr, string> classNames = new Dictionary<IntPtr, string>();
        static readonly Dictionary<IntPtr, string> classOf = new Dictionary<IntPtr, string>();
        static readonly Dictionary<IntPtr, object> contents = new Dictionary<IntPtr, object>();
        static readonly Dictionary<JavaMember, IntPtr> memberIds = new Dictionary<JavaMember, IntPtr>();
        static readonly Dictionary<IntPtr, JavaMember> members = new Dictionary<IntPtr, JavaMember>();
        static readonly Dictionary<IntPtr, IntPtr> constants = new Dictionary<IntPtr, IntPtr>();
        static readonly List<JniCall> log = new List<JniCall>();

        // ---- Test hooks: what the log holds and what Java would do from its side. ----

        /// <summary>A copy of the call log, oldest first.</summary>
        public static IReadOnlyList<JniCall> Calls { get { lock (gate) return log.ToArray(); } }

        /// <summary>The class, name and signature a method or field id stands for, or null.</summary>
        public static JavaMember MemberOf(IntPtr id)
        {
            lock (gate) return members.TryGetValue(id, out var m) ? m : null;
        }

        /// <summary>An object of the given class made on the Java side, with no managed peer (as the SDK would hand one over).</summary>
        public static IntPtr AllocObject(string jniClassName) => NewHandle(jniClassName, null);

        /// <summary>
        /// The delegate Java would call for the native method (name, JNI signature) of the type or its bases: the one
        /// the member's Register connector returns. Invoke it with (jnienv, handle of this, arguments as JNI values).
        /// </summary>
        public static Delegate GetNativeCallback(Type type, string name, string signature)
        {
            const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            for (var t = type; t != null; t = t.BaseType)
                foreach (var method in t.GetMethods(all))
                {
                    var r = method.GetCustomAttribute<RegisterAttribute>(false);
                    if (r == null || r.Name != name || r.Signature != signature || string.IsNullOrEmpty(r.Connector))
                        continue;
                    var parts = r.Connector.Split(':');
                    var holder = parts.Length > 1 ? Type.GetType(parts[1].Trim(), true) : t;
                    return (Delegate) holder.GetMethod(parts[0], all).Invoke(null, null);
                }
            return null;
        }

        // ---- Classes and references ----

        public static IntPtr FindClass(string className)
        {
            lock (gate)
            {
                if (!classes.TryGetValue(className, out var handle))
                {
                    handle = NewHandle("java/lang/Class", null);
                    classes[className] = handle;
                    classNames[handle] = className;
                }
                return handle;
            }
        }

        public static IntPtr FindClass(string className, ref IntPtr cachedJniClassHandle)
        {
            if (cachedJniClassHandle == IntPtr.Zero)
                cachedJniClassHandle = FindClass(className);
            return cachedJniClassHandle;
        }

        public static IntPtr GetObjectClass(IntPtr handle) => FindClass(ClassOf(handle));

        public static string GetClassNameFromInstance(IntPtr handle) => ClassOf(handle).Replace('/', '.');

        /// <summary>No JVM knows the class tree, so every non-null object passes.</summary>
        public static bool IsInstanceOf(IntPtr handle, IntPtr jclass) => handle != IntPtr.Zero;

        public static IntPtr NewGlobalRef(IntPtr handle) => handle;
        public static void DeleteGlobalRef(IntPtr handle) { }
        public static void DeleteLocalRef(IntPtr handle) { }

        public static IntPtr ToLocalJniHandle(IJavaObject value) => value == null ? IntPtr.Zero : value.Handle;

        // ---- Strings and arrays ----

        public static IntPtr NewString(string text) => text == null ? IntPtr.Zero : NewHandle("java/lang/String", text);

        public static string GetString(IntPtr handle, JniHandleOwnership transfer) => Contents(handle) as string;

        public static IntPtr NewArray(byte[] array) => array == null ? IntPtr.Zero : NewHandle("[B", array.Clone());

        /// <summary>A managed copy of an array made here; an array that came from a call is empty.</summary>
        public static Array GetArray(IntPtr handle, JniHandleOwnership transfer, Type elementType)
        {
            if (handle == IntPtr.Zero)
                return null;
            return Contents(handle) is Array array ? (Array) array.Clone() : Array.CreateInstance(elementType, 0);
        }

        public static void CopyArray(IntPtr src, Array dest)
        {
            if (Contents(src) is Array array && dest != null)
                Array.Copy(array, dest, Math.Min(array.Length, dest.Length));
        }

        public static void CopyArray(Array src, IntPtr dest)
        {
            if (Contents(dest) is Array array && src != null)
                Array.Copy(src, array, Math.Min(array.Length, src.Length));
        }

        // ---- Member ids ----

        public static IntPtr GetMethodID(IntPtr jclass, string name, string signature) => MemberId(jclass, name, signature, false);
        public static IntPtr GetStaticMethodID(IntPtr jclass, string name, string signature) => MemberId(jclass, name, signature, true);
        public static IntPtr GetFieldID(IntPtr jclass, string name, string signature) => MemberId(jclass, name, signature, false);
        public static IntPtr GetStaticFieldID(IntPtr jclass, string name, string signature) => MemberId(jclass, name, signature, true);

        // ---- Object creation: Start makes the handle, Finish runs (logs) the constructor. ----

        /// <summary>A managed type's Java class: its Register name, else one made from the managed name.</summary>
        public static unsafe IntPtr StartCreateInstance(Type type, string jniCtorSignature, JValue* args) =>
            NewHandle(type.GetCustomAttribute<RegisterAttribute>(false)?.Name
                ?? (type.Namespace ?? "").ToLowerInvariant().Replace('.', '/') + "/" + type.Name, null);
        public static unsafe IntPtr StartCreateInstance(Type type, string jniCtorSignature) => StartCreateInstance(type, jniCtorSignature, null);

        public static unsafe IntPtr StartCreateInstance(IntPtr jclass, IntPtr constructorId, JValue* args) => NewHandle(ClassName(jclass), null);
        public static unsafe IntPtr StartCreateInstance(IntPtr jclass, IntPtr constructorId) => StartCreateInstance(jclass, constructorId, null);

        public static unsafe void FinishCreateInstance(IntPtr instance, string jniCtorSignature, JValue* args) =>
            Record("NewObject", instance, MemberOf(MemberId(GetObjectClass(instance), "<init>", jniCtorSignature, false)), args, IntPtr.Zero);
        public static unsafe void FinishCreateInstance(IntPtr instance, string jniCtorSignature) => FinishCreateInstance(instance, jniCtorSignature, null);

        public static unsafe void FinishCreateInstance(IntPtr instance, IntPtr jclass, IntPtr constructorId, JValue* args) =>
            Record("NewObject", instance, MemberOf(constructorId), args, IntPtr.Zero);
        public static unsafe void FinishCreateInstance(IntPtr instance, IntPtr jclass, IntPtr constructorId) => FinishCreateInstance(instance, jclass, constructorId, null);

        // ---- Calls: each with and without an argument buffer. ----

        public static unsafe void CallVoidMethod(IntPtr obj, IntPtr methodId, JValue* args) => Call(nameof(CallVoidMethod), obj, methodId, args);
        public static unsafe void CallVoidMethod(IntPtr obj, IntPtr methodId) => CallVoidMethod(obj, methodId, null);
        public static unsafe bool CallBooleanMethod(IntPtr obj, IntPtr methodId, JValue* args) { Call(nameof(CallBooleanMethod), obj, methodId, args); return false; }
        public static unsafe bool CallBooleanMethod(IntPtr obj, IntPtr methodId) => CallBooleanMethod(obj, methodId, null);
        public static unsafe int CallIntMethod(IntPtr obj, IntPtr methodId, JValue* args) { Call(nameof(CallIntMethod), obj, methodId, args); return 0; }
        public static unsafe int CallIntMethod(IntPtr obj, IntPtr methodId) => CallIntMethod(obj, methodId, null);
        public static unsafe long CallLongMethod(IntPtr obj, IntPtr methodId, JValue* args) { Call(nameof(CallLongMethod), obj, methodId, args); return 0; }
        public static unsafe long CallLongMethod(IntPtr obj, IntPtr methodId) => CallLongMethod(obj, methodId, null);
        public static unsafe IntPtr CallObjectMethod(IntPtr obj, IntPtr methodId, JValue* args) => Call(nameof(CallObjectMethod), obj, methodId, args);
        public static unsafe IntPtr CallObjectMethod(IntPtr obj, IntPtr methodId) => CallObjectMethod(obj, methodId, null);

        public static unsafe void CallNonvirtualVoidMethod(IntPtr obj, IntPtr jclass, IntPtr methodId, JValue* args) => Call(nameof(CallNonvirtualVoidMethod), obj, methodId, args);
        public static unsafe void CallNonvirtualVoidMethod(IntPtr obj, IntPtr jclass, IntPtr methodId) => CallNonvirtualVoidMethod(obj, jclass, methodId, null);
        public static unsafe bool CallNonvirtualBooleanMethod(IntPtr obj, IntPtr jclass, IntPtr methodId, JValue* args) { Call(nameof(CallNonvirtualBooleanMethod), obj, methodId, args); return false; }
        public static unsafe bool CallNonvirtualBooleanMethod(IntPtr obj, IntPtr jclass, IntPtr methodId) => CallNonvirtualBooleanMethod(obj, jclass, methodId, null);
        public static unsafe int CallNonvirtualIntMethod(IntPtr obj, IntPtr jclass, IntPtr methodId, JValue* args) { Call(nameof(CallNonvirtualIntMethod), obj, methodId, args); return 0; }
        public static unsafe int CallNonvirtualIntMethod(IntPtr obj, IntPtr jclass, IntPtr methodId) => CallNonvirtualIntMethod(obj, jclass, methodId, null);
        public static unsafe long CallNonvirtualLongMethod(IntPtr obj, IntPtr jclass, IntPtr methodId, JValue* args) { Call(nameof(CallNonvirtualLongMethod), obj, methodId, args); return 0; }
        public static unsafe long CallNonvirtualLongMethod(IntPtr obj, IntPtr jclass, IntPtr methodId) => CallNonvirtualLongMethod(obj, jclass, methodId, null);
        public static unsafe IntPtr CallNonvirtualObjectMethod(IntPtr obj, IntPtr jclass, IntPtr methodId, JValue* args) => Call(nameof(CallNonvirtualObjectMethod), obj, methodId, args);
        public static unsafe IntPtr CallNonvirtualObjectMethod(IntPtr obj, IntPtr jclass, IntPtr methodId) => CallNonvirtualObjectMethod(obj, jclass, methodId, null);

        public static unsafe bool CallStaticBooleanMethod(IntPtr jclass, IntPtr methodId, JValue* args) { Call(nameof(CallStaticBooleanMethod), jclass, methodId, args); return false; }
        public static unsafe bool CallStaticBooleanMethod(IntPtr jclass, IntPtr methodId) => CallStaticBooleanMethod(jclass, methodId, null);
        public static unsafe IntPtr CallStaticObjectMethod(IntPtr jclass, IntPtr methodId, JValue* args) => Call(nameof(CallStaticObjectMethod), jclass, methodId, args);
        public static unsafe IntPtr CallStaticObjectMethod(IntPtr jclass, IntPtr methodId) => CallStaticObjectMethod(jclass, methodId, null);

        // ---- Fields ----

        public static IntPtr GetStaticObjectField(IntPtr jclass, IntPtr fieldId)
        {
            var field = MemberOf(fieldId);
            IntPtr value;
            lock (gate)
                if (!constants.TryGetValue(fieldId, out value))
                    constants[fieldId] = value = NewHandle(ObjectClass(field.Signature), null);
            Record(nameof(GetStaticObjectField), jclass, field, new JValue[0], value);
            return value;
        }

        public static IntPtr GetObjectField(IntPtr obj, IntPtr fieldId)
        {
            var field = MemberOf(fieldId);
            var value = NewHandle(ObjectClass(field.Signature), null);
            Record(nameof(GetObjectField), obj, field, new JValue[0], value);
            return value;
        }

        public static int GetIntField(IntPtr obj, IntPtr fieldId)
        {
            Record(nameof(GetIntField), obj, MemberOf(fieldId), new JValue[0], IntPtr.Zero);
            return 0;
        }

        public static void SetField(IntPtr obj, IntPtr fieldId, IntPtr value) => Record(nameof(SetField), obj, MemberOf(fieldId), new[] { new JValue(value) }, IntPtr.Zero);
        public static void SetField(IntPtr obj, IntPtr fieldId, int value) => Record(nameof(SetField), obj, MemberOf(fieldId), new[] { new JValue(value) }, IntPtr.Zero);

        // ---- The plumbing ----

        static IntPtr NewHandle(string javaClass, object content)
        {
            lock (gate)
            {
                var handle = new IntPtr(++lastHandle);
                classOf[handle] = javaClass;
                if (content != null)
                    contents[handle] = content;
                return handle;
            }
        }

        static string ClassOf(IntPtr handle)
        {
            lock (gate) return classOf.TryGetValue(handle, out var name) ? name : "java/lang/Object";
        }

        static string ClassName(IntPtr jclass)
        {
            lock (gate) return classNames.TryGetValue(jclass, out var name) ? name : "java/lang/Object";
        }

        static object Contents(IntPtr handle)
        {
            lock (gate) return contents.TryGetValue(handle, out var content) ? content : null;
        }

        static IntPtr MemberId(IntPtr jclass, string name, string signature, bool isStatic)
        {
            var member = new JavaMember(ClassName(jclass), name, signature, isStatic);
            lock (gate)
            {
                if (!memberIds.TryGetValue(member, out var id))
                {
                    id = new IntPtr(++lastHandle);
                    memberIds[member] = id;
                    members[id] = member;
                }
                return id;
            }
        }

        static unsafe IntPtr Call(string kind, IntPtr target, IntPtr methodId, JValue* args)
        {
            var method = MemberOf(methodId);
            var returned = method.Signature.Substring(method.Signature.IndexOf(')') + 1);
            var result = returned[0] == 'L' || returned[0] == '[' ? NewHandle(ObjectClass(returned), null) : IntPtr.Zero;
            Record(kind, target, method, args, result);
            return result;
        }

        static unsafe void Record(string kind, IntPtr target, JavaMember member, JValue* args, IntPtr result)
        {
            var copy = new JValue[args == null ? 0 : ArgCount(member.Signature)];
            for (int i = 0; i < copy.Length; i++)
                copy[i] = args[i];
            Record(kind, target, member, copy, result);
        }

        static void Record(string kind, IntPtr target, JavaMember member, JValue[] args, IntPtr result)
        {
            lock (gate)
            {
                if (log.Count >= MaxLog)
                    log.RemoveRange(0, MaxLog / 2);
                log.Add(new JniCall(kind, target, member, args, result));
            }
        }

        /// <summary>"Lcom/x/Y;" gives "com/x/Y"; an array type stays as it is.</summary>
        static string ObjectClass(string type) => type[0] == 'L' ? type.Substring(1, type.Length - 2) : type;

        /// <summary>The number of parameters in a method signature such as "(Ljava/lang/String;[BIZ)V".</summary>
        static int ArgCount(string signature)
        {
            int count = 0;
            for (int i = 1; i < signature.Length && signature[i] != ')'; i++, count++)
            {
                while (signature[i] == '[')
                    i++;
                if (signature[i] == 'L')
                    i = signature.IndexOf(';', i);
            }
            return count;
        }
    }
}
