using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Shell32
{
    /// <summary>
    /// The Folder object represents a single folder returned by the following methods. Some methods and properties of Folder return new objects that usually are FolderItem, Folder, and FolderItems objects.
    /// </summary>
    [CompilerGenerated]
    [ComImport]
    [Guid("BBCBDE60-C3FF-11CE-8350-444553540000")]
    [TypeIdentifier]
    [DefaultMember("Title")]
    public interface Folder
    {
        [DispId(0)]
        string Title
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(0)]
            get;
        }

        /// <summary>
        /// bName is an item name inside this folder, not a full path. Null comes back if nothing
        /// matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743813)]
        [return: MarshalAs(UnmanagedType.Interface)]
        FolderItem ParseName([In] [MarshalAs(UnmanagedType.BStr)] string bName);

        /// <summary>
        /// vItem is a FolderItem, such as one from ParseName. A null item returns the column's
        /// header text instead of a value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743817)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDetailsOf([In] [MarshalAs(UnmanagedType.Struct)] object vItem, [In] int iColumn);
    }

    /// <summary>
    /// The FolderItem object represents a file or folder.
    /// </summary>
    [CompilerGenerated]
    [ComImport]
    [Guid("FAC32C80-CBE4-11CE-8350-444553540000")]
    [TypeIdentifier]
    [DefaultMember("Name")]
    public interface FolderItem
    {
        [DispId(0)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(0)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(0)]
            set;
        }
    }
}
