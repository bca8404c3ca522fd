/*
 * Appends one line, made of a millisecond timestamp and the given text, to the end of a .log file;
 * the program name gives the file name, and getserverpath gives the folder.
 */
namespace GeneXus.Programs {
   using System;
   using System.IO;
   using GeneXus.Application;
   using GeneXus.Procedure;
   /// <summary>
   /// Appends a timestamped line to the log file named after the program, in the server path.
   /// </summary>
   public class prcdebugfile : GXProcedure
   {
      public prcdebugfile( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( string aP0_Pgmname ,
                           string aP1_Texto )
      {
         this.AV8Pgmname = aP0_Pgmname;
         this.AV9Texto = aP1_Texto;
         initialize();
         executePrivate();
      }

      void executePrivate( )
      {
         AV10Path = "" ;
         // Both arguments are passed by ref, so the file name uses whatever AV8Pgmname holds after
         // this call.
         new getserverpath(context ).execute( ref  AV8Pgmname, ref  AV10Path) ;
         // The lock keeps writers in this process from interleaving lines, FileShare.ReadWrite
         // lets other handles use the file at the same time, and FileMode.Append creates the file
         // when it is absent.
         lock ( typeof(prcdebugfile) )
         {
            using ( StreamWriter w = new StreamWriter(new FileStream(AV10Path + AV8Pgmname + ".log", FileMode.Append, FileAccess.Write, FileShare.ReadWrite)) )
            {
               w.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + AV9Texto);
            }
         }
         this.cleanup();
      }

      public void cleanup( )
      {
         exitApplication();
      }

      private string AV8Pgmname ;
      private string AV9Texto ;
      private string AV10Path ;
   }

}
