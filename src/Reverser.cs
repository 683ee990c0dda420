/*
 * Compares objects of type T by one public property that is chosen by name at run time. Each
 * constructor fixes the Type used for reflection and stores the property name and direction in
 * info. Compare reads that property from both items through InvokeMember and compares the values
 * with CaseInsensitiveComparer, swapping them first to reverse a non-ASC order.
 */
using System;
using System.Collections.Generic;
using System.Reflection;


namespace Components   
{  
  public class Reverser<T>:IComparer<T>   
  {  
        ReverserInfo info;
        System.Type type=null;

    public Reverser(Type type, string name, ReverserInfo.Direction direction){   
        this.type=type; 
        this.info.name=name;
        // For ASC, info.direction keeps whatever value info already holds.
        if(direction!=ReverserInfo.Direction.ASC)
    this.info.direction=direction; 
  }   
 
  public Reverser(string className,string name,ReverserInfo.Direction direction)    
   { 
     try
         {  
         
             // Passing true makes GetType throw when the name can't be resolved; the catch
             // rethrows only the message.
             type=System.Type.GetType(className,true); 
    
    this.info.name=name; 
    this.info.direction=direction ;
            }
    catch (Exception ex) 
     {

         throw new Exception(ex.Message);
     }
   }
   
   public Reverser(T t,string name,ReverserInfo.Direction direction)   
   {
     type= t.GetType() ;  
     this.info.name=name; 
     this.info.direction=direction; 
   }  

   int IComparer<T>.Compare(T t1, T t2)  
   { 
     Object obj1=type.InvokeMember(info.name,BindingFlags.Public|BindingFlags.Instance|BindingFlags.GetProperty,null,t1,null);  
     Object obj2=type.InvokeMember(info.name,BindingFlags.Public|BindingFlags.Instance|BindingFlags.GetProperty,null,t2,null);  
     if(info.direction!=ReverserInfo.Direction.ASC) 
     {
       Swap(ref obj1,ref obj2); 
     }
     return System.Collections.CaseInsensitiveComparer.Default.Compare(obj1,obj2);
   }
  private void Swap(ref object x,ref object y)  
  {
    Object tmp=null;
    tmp=x; 
    x=y;
    y=tmp;
  }
} 
}
