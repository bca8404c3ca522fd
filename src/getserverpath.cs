/*
 * Returns the physical path reported by the context in Path, replacing whatever value the caller
 * passed in. Pgmname goes back to the caller exactly as it was received, because both parameters
 * are ref.
 */
namespace GeneXus.Programs {
   using System;
   using GeneXus.Application;
   using GeneXus.Procedure;
   /// <summary>
   /// Returns the server path: the base folder of the context, ending with a separator.
   /// </summary>
   public class getserverpath : GXProcedure
   {
      public getserverpath( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( ref string aP0_Pgmname ,
                           ref string aP1_Path )
      {
         this.AV8Pgmname = aP0_Pgmname;
         this.AV9Path = aP1_Path;
         initialize();
         executePrivate();
         aP0_Pgmname=this.AV8Pgmname;
         aP1_Path=this.AV9Path;
      }

      void executePrivate( )
      {
         AV9Path = context.GetPhysicalPath();
         this.cleanup();
      }

      public void cleanup( )
      {
         exitApplication();
      }

      private string AV8Pgmname ;
      private string AV9Path ;
   }

}
