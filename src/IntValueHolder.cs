using UnityEngine;
using UnityEngine.UI;
using TMPro;
using ICSharpCode.SharpZipLib.GZip;
using System.Runtime.CompilerServices;

#pragma warning disable 618, 649
 public class IntValueHolder : ValueHolderBase
{
    private int stored;

 [SpecialName]

      public void SetValue1 (int newValue)
	{
      stored = newValue;
         }

    [SpecialName]

         public  int GetValue1 ()
{ return stored; }

    
    [SpecialName]

        public void SetValue2 (int newValue)
{
      stored = newValue;
}
    [SpecialName]

        public void SetValue3 (int newValue)
{
      stored = newValue;
}
    [SpecialName]

      public void SetValue4 (int newValue)
{
      stored = newValue;
 }
    [SpecialName]

     public int GetValue2 ()
{ return stored; }

    
    [SpecialName]

        public void SetValue5 (int newValue)
{
      stored = newValue;
}
    [SpecialName]

      public  int GetValue3 ()
{ return stored; }

    
    [SpecialName]

    public int GetValue4 ()
{ return stored; }

    
    [SpecialName]

        public void SetValue6 (int newValue)
{
      stored = newValue;
}
    [SpecialName]

        public void SetValue7 (int newValue)
{
      stored = newValue;
}
    [SpecialName]

        public void SetValue8 (int newValue)
{
      stored = newValue;
}
    [SpecialName]

       public  int GetValue5 ()
{ return stored; }

    [SpecialName]

        public void SetValue9 (int newValue)
{
      stored = newValue;
}
    [SpecialName]

       public  void SetValue10 (int newValue)
{
      stored = newValue;
}
    [SpecialName]

      public  int GetValue6 ()
{ return stored;}

    [SpecialName]

       public  void SetValue11 (int newValue)
{
      stored = newValue;
}
    [SpecialName]

       public  void SetValue12 (int newValue)
{
      stored = newValue;
}
    [SpecialName]

       public  int GetValue7 ()
{ return stored; }

    [SpecialName]

       public  int GetValue8 ()
{ return stored;}

    [SpecialName]

         public void SetValue13 (int newValue)
{
      stored = newValue;
}
    [SpecialName]

        public void SetValue14 (int newValue)
{
      stored = newValue;
}
    [SpecialName]

       public  void SetValue15 (int newValue)
{
      stored = newValue;
}
    [SpecialName]

     public int GetValue9 ()
{ return stored; }

    
    [SpecialName]

        public void SetValue16 (int newValue)
{
      stored = newValue;
}
    [SpecialName]

         public void SetValue17 (int newValue)
{
      stored = newValue;
}
    [SpecialName]

       public  int GetValue10 ()
{ return stored; }

    
    [SpecialName]

      public  int GetValue11 ()
{ return stored; }

    
    [SpecialName]

        public  int GetValue12 ()
{ return stored; }

    
    [SpecialName]

        public void SetValue18 (int newValue)
{
      stored = newValue;
}
    [SpecialName]

        public void SetValue19 (int newValue)
{
      stored = newValue;
}
    [SpecialName]

        public void SetValue20 (int newValue)
{
      stored = newValue;
}
    [SpecialName]

     public int GetValue13 ()
{ return stored; }

    
    [SpecialName]

        public void SetValue21 (int newValue)
{
      stored = newValue;
}
    [SpecialName]

      public  int GetValue14 ()
{ return stored; }

    
    [SpecialName]

        public void SetValue22 (int newValue)
{
      stored = newValue;
}
    [SpecialName]

      public  void SetValue23 (int newValue)
{
      stored = newValue;
}
    [SpecialName]

        public void SetValue24 (int newValue)
{
      stored = newValue;
}
    [SpecialName]

     public  int GetValue15 ()
{ return stored; }

    
    [SpecialName]

     public  int GetValue16 ()
{ return stored; }

    
    [SpecialName]

        public void SetValue25 (int newValue)
{
      stored = newValue;
}
    [SpecialName]

        public void SetValue26 (int newValue)
{
      stored = newValue;
}
    [SpecialName]

        public void SetValue27 (int newValue)
{
      stored = newValue;
}
    [SpecialName]

        public void SetValue28 (int newValue)
{
      stored = newValue;
}
    [SpecialName]

       public  int GetValue17 ()
{ return stored; }

    
    [SpecialName]

       public  int GetValue18 ()
{ return stored; }

    
    [SpecialName]

        public void SetValue29 (int newValue)
{
      stored = newValue;
}

    public int Value
{
        get { return stored; }
        set { stored = value; }
}

    [SpecialName]

        public void SetValue30 (int newValue)
{
      stored = newValue;
}
    [SpecialName]

       public  void SetValue31 (int newValue)
{
      stored = newValue;
}
    [SpecialName]

         public  int GetValue19 ()
{ return stored; }

    
    [SpecialName]

       public void SetValue32 (int newValue)
{
      stored = newValue;
}
    [SpecialName]

        public  int GetValue20 ()
{ return stored; }

    
    [SpecialName]

        public  int GetValue21 ()
{ return stored; }

    
    [SpecialName]

        public  int GetValue22 ()
{ return stored; }

    
    [SpecialName]

         public void SetValue33 (int newValue)
{
      stored = newValue;
}
    [SpecialName]

    public void SetValue34 (int newValue)
{
      stored = newValue;
}
    [SpecialName]

       public  int GetValue23 ()
{ return stored;
 }

    [SpecialName]

        public void SetValue35 (int newValue)
{
      stored = newValue;
}
    [SpecialName]

        public void SetValue36 (int newValue)
{
      stored = newValue;
}
    [SpecialName]

        public void SetValue37 (int newValue)
{
      stored = newValue;
}

    public IntValueHolder ()
{
}

    [SpecialName]

         public  int GetValue24 ()
{ return stored; }

    
    [SpecialName]

        public void SetValue38 (int newValue)
{
      stored = newValue;
}
    [SpecialName]

      public  int GetValue25 ()
{ return stored; }

    
    [SpecialName]

      public  int GetValue26 ()
{ return stored; }

    
    [SpecialName]

        public void SetValue39 (int newValue)
{
      stored = newValue;
}
    [SpecialName]

     public int GetValue27 ()
{ return stored;
 }

    [SpecialName]

        public void SetValue40 (int newValue)
{
      stored = newValue;
}
    [SpecialName]

     public  void SetValue41 (int newValue)
{
      stored = newValue;
}
    [SpecialName]

       public  int GetValue28 ()
{ return stored; }

    
    [SpecialName]

         public void SetValue42 (int newValue)
{
      stored = newValue;
}
    [SpecialName]

       public  int GetValue29 ()
{ return stored; }

    
    [SpecialName]

       public  void SetValue43 (int newValue)
{
      stored = newValue;
}
    [SpecialName]

        public  int GetValue30 ()
{ return stored; }

    
    [SpecialName]

        public void SetValue44 (int newValue)
{
      stored = newValue;
}
    [SpecialName]

        public  int GetValue31 ()
{ return stored; }

    
    [SpecialName]

        public  int GetValue32 ()
{ return stored; }

    
    [SpecialName]

        public void SetValue45 (int newValue)
{
      stored = newValue;
}
    [SpecialName]

        public  int GetValue33 ()
{ return stored; }

    
    [SpecialName]

        public void SetValue46 (int newValue)
{
      stored = newValue;
}
}
