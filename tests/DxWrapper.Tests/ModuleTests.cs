/*
 * Checks Module1's startup and teardown. It covers the state left after the module loads,
 * DomainUnload running the app-domain and process exit lists once and in that order, the
 * reference-counted lock, and the message slot of the language-support block. Tests that tear
 * state down restore it in a finally block, because later tests read the same static fields.
 */
using System;
using System.Threading;
using CrtImplementationDetails;
using Xunit;

public class ModuleTests
{
    [Fact]
    public void DiffersBeyondComparesAgainstTheClosedRange()
    {
        // The tolerance bounds a closed range: 1.5 and 0.5 lie exactly 0.5 from 1.0 and don't
        // count as differing, while values just past either edge do.
        Assert.False(Module1.DiffersBeyond(1.0, 1.5, 0.5));
        Assert.False(Module1.DiffersBeyond(1.0, 0.5, 0.5));
        Assert.True(Module1.DiffersBeyond(1.0, 1.5000001, 0.5));
        Assert.True(Module1.DiffersBeyond(1.0, 0.4999999, 0.5));
        // A negative tolerance makes even equal values count as differing.
        Assert.True(Module1.DiffersBeyond(1.0, 1.0, -0.1));
        // Any NaN makes the comparisons false, so a NaN input never counts as differing.
        Assert.False(Module1.DiffersBeyond(double.NaN, 1.0, 0.5));
        Assert.False(Module1.DiffersBeyond(1.0, double.NaN, 0.5));
        Assert.False(Module1.DiffersBeyond(1.0, 2.0, double.NaN));
    }

    [Fact]
    public unsafe void LoadingTheModuleRanEveryStage()
    {
        Assert.Equal(1, Module1.s_loadCompleted);
        Assert.True(Module1.GetInitializedFlag());
        // All four initialization stages must have run to the end.
        Assert.Equal(new[] { Progress.Finished, Progress.Finished, Progress.Finished, Progress.Finished },
            new[] { Module1.s_firstProgress, Module1.s_secondProgress, Module1.s_thirdProgress, Module1.s_fourthProgress });
        Assert.Equal(AppDomain.CurrentDomain.IsDefaultAppDomain(), Module1.s_startupFlag);
        Assert.Contains(new EventHandler(Module1.DomainUnload), ModuleUninitializer._ModuleUninitializer.m_handlers);
        Assert.Equal(1, Module1.s_userCount);
        Assert.True(Module1.s_perProcessInitialized);
        Assert.False(Module1.NeedsNativeInitialization());
        // Both exit lists are allocated with room for 32 entries and start empty, with their end
        // equal to their begin.
        Assert.True(Module1.__onexitbegin_m != null && Module1.__onexitend_m == Module1.__onexitbegin_m);
        Assert.Equal(32uL, Module1.__exit_list_size_m);
        Assert.True(Module1.__onexitbegin_app_domain != null && Module1.__onexitend_app_domain == Module1.__onexitbegin_app_domain);
        Assert.Equal(32uL, Module1.__exit_list_size_app_domain);
        Assert.True(Module1.HasLock());
        // The loaded module holds two references on its lock.
        Assert.Equal(2, Module1.s_lockRefCount);
    }

    private static int s_appExitRuns;
    private static int s_processExitRuns;

    private static void OnAppExit() => s_appExitRuns++;

    private static void OnProcessExit() => s_processExitRuns = s_appExitRuns * 10 + 1;

    /// <summary>
    /// Adds a function to an exit list whose end pointer is stored encoded. It decodes the end
    /// slot, stores the encoded function there, then stores the encoded address of the next slot
    /// back into end. It needs room left in the list, which the empty 32-entry lists provide.
    /// </summary>
    private static unsafe void Append(ref void* end, delegate*<void> function)
    {
        void** last = (void**)Module1.DecodePointer(end);
        *last = Module1.EncodePointer(function);
        end = Module1.EncodePointer(last + 1);
    }

    [Fact]
    public unsafe void DomainUnloadRunsTheExitListsOnceAndEndsTheNativePart()
    {
        s_appExitRuns = 0;
        s_processExitRuns = 0;
        Append(ref Module1.__onexitend_app_domain, &OnAppExit);
        Append(ref Module1.__onexitend_m, &OnProcessExit);
        try
        {
            Module1.DomainUnload(null, EventArgs.Empty);
            // A second unload must not run either list again.
            Module1.DomainUnload(null, EventArgs.Empty);
            Assert.Equal(1, s_appExitRuns);
            // The process list ran once, after the app domain's list.
            Assert.Equal(11, s_processExitRuns);
            Assert.Equal(0, Module1.s_userCount);
            Assert.False(Module1.s_perProcessInitialized);
            // After teardown, the lists are freed, the user count is 0 and the lock is gone.
            Assert.True(Module1.__onexitbegin_app_domain == null && Module1.__onexitbegin_m == null);
            Assert.False(Module1.HasLock());
        }
        finally
        {
            // The module's start again, for the tests that follow.
            Module1.InitializeModule();
        }
        // Reinitializing restores the loaded state that LoadingTheModuleRanEveryStage checks.
        Assert.Equal(1, Module1.s_userCount);
        Assert.Equal(2, Module1.s_lockRefCount);
    }

    [Fact]
    public unsafe void TheLockLivesFromItsFirstReferenceToItsLast()
    {
        void* handle = Module1.s_lockHandle;
        int count = Module1.s_lockRefCount;
        // Clears the lock so the test starts with no references; the saved values are put back in
        // the finally block.
        Module1.s_lockHandle = null;
        Module1.s_lockRefCount = 0;
        try
        {
            // With no lock object, entering and exiting report failure instead of throwing.
            Assert.False(Module1.TryEnterLock());
            Assert.False(Module1.TryExitLock());
            Module1.AddLockReference();
            object first = Module1.GetLockObject();
            Assert.NotNull(first);
            Module1.AddLockReference();
            // Further references share the lock object that the first reference created.
            Assert.Same(first, Module1.GetLockObject());
            Assert.True(Module1.TryEnterLock());
            // The Try calls enter and exit a Monitor on that shared object.
            Assert.True(Monitor.IsEntered(first));
            Assert.True(Module1.TryExitLock());
            Assert.False(Monitor.IsEntered(first));
            Module1.ReleaseLockReference();
            Assert.True(Module1.HasLock());
            Module1.ReleaseLockReference();
            // Dropping the last reference releases the lock and clears its handle.
            Assert.False(Module1.HasLock());
            Assert.True(Module1.s_lockHandle == null);
            Assert.False(Module1.TryEnterLock());
            Module1.AddLockReference();
            // A new first reference creates a fresh lock object rather than reusing the old one.
            Assert.NotSame(first, Module1.GetLockObject());
            Module1.ReleaseLockReference();
        }
        finally
        {
            Module1.s_lockHandle = handle;
            Module1.s_lockRefCount = count;
        }
    }

    [Fact]
    public unsafe void TheMessageSlotKeepsAndReleasesTheStageMessage()
    {
        LanguageSupport support = default(LanguageSupport);
        Module1.ConstructLanguageSupport(&support);
        // Construction leaves a nonzero value in the first eight bytes, which the test reads as
        // the handle slot.
        Assert.True(*(long*)&support != 0);
        Assert.Null(Module1.GetHandleMessage((HandleSlot*)&support));
        Module1.SetHandleMessage((HandleSlot*)&support, "stage one");
        // A second message replaces the first one.
        Module1.SetHandleMessage((HandleSlot*)&support, "stage two");
        Assert.Equal("stage two", Module1.GetHandleMessage((HandleSlot*)&support));
        Module1.DestructLanguageSupport(&support);
        // Destruction releases the slot and zeroes those eight bytes.
        Assert.Equal(0L, *(long*)&support);
    }
}
