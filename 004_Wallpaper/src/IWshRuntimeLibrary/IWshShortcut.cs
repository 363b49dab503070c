/*
 * Declares the IDispatch interface of a Windows Script Host shortcut. Managed code uses it to read
 * and set the shortcut's arguments, description, icon, target and working directory, then write
 * them out with Save. ComImport with TypeIdentifier and the GUID makes the type match the COM type
 * by identity rather than by the assembly that holds it. Every string property crosses the
 * boundary as a BSTR.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace IWshRuntimeLibrary
{
    /// <summary>
    ///   The IWshShortcut interface provides functions and properties for your shortcut object, 
    ///   such as the name, location, description, and path to the file.
    /// </summary>
    [CompilerGenerated]
    [ComImport]
    [Guid("F935DC23-1CF0-11D0-ADB9-00C04FD58A0B")]
    [TypeIdentifier]
    [DefaultMember("FullName")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IWshShortcut
    {
        /// <summary>
        /// Calls go through IDispatch by these DispIds, which mirror the COM type, so renumbering
        /// them breaks calls into it.
        /// </summary>
        [DispId(1000)]
        string Arguments
        {
            // InternalCall leaves the accessor without a managed body; the runtime dispatches the
            // call to the COM object.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1000)]
            get;
            // The new value is marshalled one way into the object; nothing is copied back.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1000)]
            set;
        }

        [DispId(1001)]
        string Description
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1001)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1001)]
            set;
        }

        /// <summary>
        /// Read-only full path of the shortcut file; as DispId 0 it is also the interface's default
        /// member.
        /// </summary>
        [DispId(0)]
        string FullName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(0)]
            get;
        }

        /// <summary>
        /// Takes the form "path,index", where the index chooses an icon inside that file.
        /// </summary>
        [DispId(1003)]
        string IconLocation
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1003)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1003)]
            set;
        }

        /// <summary>
        /// Path the shortcut launches; Arguments are passed to it and WorkingDirectory is where it
        /// starts.
        /// </summary>
        [DispId(1005)]
        string TargetPath
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1005)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1005)]
            set;
        }

        [DispId(1007)]
        string WorkingDirectory
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1007)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1007)]
            set;
        }

        /// <summary>
        /// The setters only change the object in memory; Save writes them to the shortcut file.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2001)]
        void Save();
    }
}
