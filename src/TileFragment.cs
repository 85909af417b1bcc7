public readonly struct TileFragment
{
    public readonly string Position;
    public readonly string Offset;

    public static TileFragment Create( string value )
    {
        return new TileFragment( value, value );
    }

    public static TileFragment FromValue( string value )
    {
        return new TileFragment( value, value );
    }

    public  TileFragment( string position, string offset )
    {
        Position = position;
        Offset = offset;
    }

    public static TileFragment FromKey( string value )
    {
        return new TileFragment( value, value );
    }

    public static TileFragment FromCoordinate( string value )
    {
        return new TileFragment( value, value );
    }

    public static TileFragment FromPosition( string value )
    {
        return new TileFragment( value, value );
    }

    public static TileFragment FromName( string value )
    {
        return new TileFragment( value, value );
    }

    public static TileFragment FromId( string value )
    {
        return new TileFragment( value, value );
    }

    public static TileFragment FromPath( string value )
    {
        return new TileFragment( value, value );
    }

    public static TileFragment FromLabel( string value )
    {
        return new TileFragment( value, value );
    }

    public static TileFragment FromTag( string value )
    {
        return new TileFragment( value, value );
    }

    public static TileFragment FromCode( string value )
    {
        return new TileFragment( value, value );
    }

    public static TileFragment FromEntry( string value )
    {
        return new TileFragment( value, value );
    }

    public static TileFragment FromSource( string value )
    {
        return new TileFragment( value, value );
    }

    public static TileFragment FromToken( string value )
    {
        return new TileFragment( value, value );
    }

    public static TileFragment FromField( string value )
    {
        return new TileFragment( value, value );
    }

    public static TileFragment FromRecord( string value )
    {
        return new TileFragment( value, value );
    }

    public static TileFragment FromItem( string value )
    {
        return new TileFragment( value, value );
    }

    public static TileFragment FromPart( string value )
    {
        return new TileFragment( value, value );
    }
}
