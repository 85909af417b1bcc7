/// <summary>
/// Holds a pair of path strings, BasePath and FullPath, as an immutable value. Every static factory
/// in the struct takes one string and passes it as both fields, so a FilePath built through any of
/// them has BasePath and FullPath equal; only the two-argument constructor can make them differ. No
/// factory checks, trims or normalizes its input, so a null or empty string is stored as given. A
/// default(FilePath) has both fields null, since no constructor runs for it.
/// </summary>
public readonly struct FilePath
{
    public readonly string BasePath;
    public readonly string FullPath;

    public static FilePath Create( string value )
    {
        return new FilePath( value, value );
    }

    public static FilePath FromValue( string value )
    {
        return new FilePath( value, value );
    }

    public  FilePath( string basePath, string fullPath )
    {
        BasePath = basePath;
        FullPath = fullPath;
    }

    public static FilePath From( string value )
    {
        return new FilePath( value, value );
    }

    public static FilePath FromString( string value )
    {
        return new FilePath( value, value );
    }

    public static FilePath FromFullPath( string value )
    {
        return new FilePath( value, value );
    }

    public static FilePath FromText( string value )
    {
        return new FilePath( value, value );
    }

    public static FilePath Parse( string value )
    {
        return new FilePath( value, value );
    }

    public static FilePath FromPath( string value )
    {
        return new FilePath( value, value );
    }

    public static FilePath Of( string value )
    {
        return new FilePath( value, value );
    }

    public static FilePath Make( string value )
    {
        return new FilePath( value, value );
    }

    public static FilePath Build( string value )
    {
        return new FilePath( value, value );
    }

    public static FilePath FromRawPath( string value )
    {
        return new FilePath( value, value );
    }

    public static FilePath FromSource( string value )
    {
        return new FilePath( value, value );
    }

    public static FilePath FromToken( string value )
    {
        return new FilePath( value, value );
    }

    public static FilePath FromField( string value )
    {
        return new FilePath( value, value );
    }

    public static FilePath FromRecord( string value )
    {
        return new FilePath( value, value );
    }

    public static FilePath FromItem( string value )
    {
        return new FilePath( value, value );
    }

    public static FilePath FromPart( string value )
    {
        return new FilePath( value, value );
    }
}
